/*
 * Serves one file over a WCF HTTP GET. The URI template binds the last path segment to `filename`.
 * `Files` accepts only the name "clientaccesspolicy.xml", matched without regard to case. It opens
 * that file relative to the process working directory, sets the response content type from the
 * extension, and returns the open stream as the response body.
 */
using System;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceModel;
using TorteRo.Common;

namespace TorteRo.Common
{
    /// <summary>
    /// RESTful
    /// </summary>
    [ServiceContract]
    public interface IFileHost
    {
        /// <summary>
        /// Return "clientaccesspolicy.xml" Content.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate  = "{filename}")]
        Stream Files(string filename);
    }

    #region WcfServiceLibrary2.cs

    // Description   : Provides file hosting service.
    // File host service and initial client access policy loading for silverlight applications (Replacable...)

    public class FileHostService : IFileHost
    {
        public Stream Files(string filename)
        {
            // The name is lower-cased before the compare, so "ClientAccessPolicy.XML" also passes;
            // any other name throws before anything is opened.
            if (!filename.ToLower().Equals("clientaccesspolicy.xml"))
            {
                throw new ApplicationException("only clientaccesspolicy.xml allowed");
            }

            // The relative name resolves against the current directory, which `Program.Main` sets
            // to the executable's folder; `FileMode.Open` throws if the file is absent there.
            Stream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

            // For "clientaccesspolicy.xml" the last dot is at index 18, so the substring below
            // yields ".xml".
            int index = filename.LastIndexOf(".");

            string ext =
                filename.Substring(
                    index,
                    filename.Length - index
                    );

            switch (ext)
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
            // The stream is handed back open, and WCF reads it to build the response body.
            return fileStream;
        }
    }
    #endregion
}
