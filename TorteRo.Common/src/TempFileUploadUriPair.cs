/*
 * Holds a temporary file name with its upload URI; only the public constructor sets them.
 */
namespace TorteRo.Common
{
	public class TempFileUploadUriPair
	{
		private TempFileUploadUriPair()
		{
		}

		public TempFileUploadUriPair(string tempFileName, string uploadUri)
		{
			TempFileName = tempFileName;
			UploadUri = uploadUri;
		}

		public string TempFileName { get; private set; }
		public string UploadUri { get; private set; }
	}
}
