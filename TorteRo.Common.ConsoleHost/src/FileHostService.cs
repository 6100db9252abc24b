/*
 * Serves one policy file over a WCF web GET. The URI segment becomes the file name, which must be
 * clientaccesspolicy.xml in any letter case. The file is opened from the current directory and
 * returned as a stream, with a content type chosen from its extension.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace TorteRo.Common
{
    [ServiceContract]
    public interface IFileHost
    {
        [OperationContract]
        [WebGet(UriTemplate = "{filename}")]
        Stream Files(string filename);
    }

    /// 
    ///This service returns files contained in the current application 
    ///directory. I added this to allow Silverlight applications to download the 
    ///Silverlight policy file (used for cross-domain communication).
    ///
    public class FileHostService : IFileHost
    {
        public Stream Files(string filename)
        {
            // The check lowercases the request, so every other name is refused before any file is
            // touched.
            if (!filename.ToLower().Equals("clientaccesspolicy.xml"))
            {
                throw new ApplicationException("only clientaccesspolicy.xml allowed");
            }
            // The relative path resolves against the process current directory, which the console
            // host sets to its executable folder.
            Stream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

            // For clientaccesspolicy.xml the last dot is at index 18, so a substring of length 4
            // yields ".xml", which sets text/xml below.
            int lastindex = filename.LastIndexOf(".");
            string extension = filename.Substring(lastindex, filename.Length - lastindex);
            switch (extension)
            {
                case ".html":
                case ".htm":
                    WebOperationContext.Current.OutgoingResponse.ContentType = "text/html";
                    break;

                case ".xap":
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/x-silverlight-2-b2";
                    break;

                case ".xml":
                    WebOperationContext.Current.OutgoingResponse.ContentType = "text/xml";
                    break;

                default:
                    throw new ApplicationException("File type not supported");
            }
            return fileStream;
        }
    }
}
