/*
 * Bridges URIs and local temporary files for operations that need a file path. Downloads stream
 * the URI through WebRequest into a randomly named temp file carrying the URI's extension, run the
 * delegate on that path, optionally delete the file, and turn every failure into a
 * PosControlException coded NoExist or Failure. Uploads run the delegate first to produce the
 * file, send it with WebClient, then always try to delete it.
 */
using System;
using Microsoft.PointOfService;
using System.Net;
using System.IO;
using System.Configuration;

namespace TorteRo.Common
{
    public class UriToTempFileHelper
    {
        /// <summary>
        /// Receives the full temp file path; for downloads it already holds the content, for
        /// uploads the delegate is expected to produce it.
        /// </summary>
        public delegate void TargetMethod(string tempFileName);
        /// <summary>
        /// Execute the target method with the local file downloaded from the specified URI
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="targetMethod"></param>
        public static void UriToTempFileExecuteTargetMethod(string uri, bool tempfileDelete ,TargetMethod targetMethod)
        {
            try
            {
                // Create can fail before any I/O, for example on a malformed URI or unsupported
                // scheme; the outer catch maps that to Failure.
                WebRequest req = WebRequest.Create(uri);
                try
                {
                    WebResponse resp = req.GetResponse();
                    using (Stream stream = resp.GetResponseStream())
                    {

                        string fileExt = Path.GetExtension(new Uri(uri).AbsolutePath);
                        string tombstoneFileName = GetTemporaryFileName();
                        string tempFileName = Path.ChangeExtension(tombstoneFileName, fileExt);
                        try
                        {
                            //save into tempfile
                            using (FileStream fs = new FileStream(tempFileName, FileMode.Create))
                            {
                                // Copies in 1 MiB chunks; Read returns 0 only at end of stream,
                                // which ends the loop.
                                const int bufferSize = 1024 * 1024;
                                byte[] buffer = new byte[bufferSize];
                                int read;
                                while ((read = stream.Read(buffer, 0, bufferSize)) > 0)
                                {
                                    fs.Write(buffer, 0, read);
                                }
                            }
                            // Called after the FileStream is disposed, so the file is fully
                            // flushed and no longer held open by this method.
                            targetMethod(tempFileName);

                        }
                        finally
                        {
                            // Delete errors are swallowed so they cannot replace an exception from
                            // the copy or the delegate.
                            try
                            {
                                if (tempfileDelete == true)
                                {
                                    //try to delete tempfile
                                    File.Delete(tempFileName);
                                }
                            }
                            catch
                            {
                                //do nothing
                            }

                        }
                    }
                }
                catch (DirectoryNotFoundException ex)
                {
                    // The temp folder is not created here, so a missing folder also reaches this
                    // catch through the FileStream, as NoExist.
                    throw new PosControlException(ex.Message, ErrorCode.NoExist, ex);
                }
                catch (FileNotFoundException ex)
                {
                    throw new PosControlException(ex.Message, ErrorCode.NoExist, ex);
                }
                catch (WebException ex)
                {
                    // Without a response there is no status code, so the inner exception chain
                    // decides: a nested file or directory miss gives NoExist, anything else
                    // Failure.
                    if (ex.Response == null)
                    {
                        // In this case, we well not able to know what HTTP status was happened by information from Response.
                        // So, we will find the FileNotFound exception and DirectoryNotFound exception by the exception tree.
                        for (Exception target = ex.InnerException; target != null; target = target.InnerException)
                        {
                            if (target is FileNotFoundException || target is DirectoryNotFoundException)
                            {
                                throw new PosControlException(ex.Message, ErrorCode.NoExist, ex);
                            }
                        }
                        throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
                    }
                    else if (ex.Response is HttpWebResponse)
                    {
                        HttpWebResponse httpResp = ex.Response as HttpWebResponse;
                        // HTTP 403, 404 and 410 mean the resource is unavailable: NoExist. Any
                        // other status of 400 or more, e.g. 500, gives Failure.
                        if (httpResp.StatusCode == HttpStatusCode.Forbidden ||
                                       httpResp.StatusCode == HttpStatusCode.NotFound ||
                                       httpResp.StatusCode == HttpStatusCode.Gone)
                        {
                            throw new PosControlException(ex.Message, ErrorCode.NoExist, ex);
                        }
                        if ((int)httpResp.StatusCode >= 400)
                        {
                            throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
                        }
                    }
                    else if (ex.Response is FtpWebResponse)
                    {
                        FtpWebResponse ftpResp = ex.Response as FtpWebResponse;
                        // FTP 550 and 553 map to NoExist; any other reply code of 300 or more,
                        // e.g. 530, gives Failure.
                        if (ftpResp.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable ||
                                       ftpResp.StatusCode == FtpStatusCode.ActionNotTakenFilenameNotAllowed)
                        {
                            throw new PosControlException(ex.Message, ErrorCode.NoExist, ex);
                        }
                        if ((int)ftpResp.StatusCode >= 300)
                        {
                            throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
                        }
                    }
                    else
                    {
                        throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
                    }
                    
                }
                catch (PosControlException)
                {
                    // Keeps PosControlExceptions, including the delegate's, from being rewrapped
                    // as Failure below.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other exception, from the stream copy or the delegate, becomes Failure
                    // with the original kept as inner exception.
                    throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
                }
            }
            catch (PosControlException)
            {
                //do nothing
                throw;
            }
            catch (Exception ex)
            {
                throw new PosControlException(ex.Message, ErrorCode.Failure, ex);
            }
        }
        
        /// <summary>
        /// Execute the target method with local file, and upload the local file to the specified URI
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="targetMethod"></param>
        public static void ExecuteTargetMethodWithTempFileUpload(string uri,TargetMethod targetMethod)
        {
            // Unlike the download path, the name keeps its random extension, since no URI
            // extension is applied.
            string tempFileName = GetTemporaryFileName();
            try
            {

                // The delegate must leave a readable file at this path before the upload;
                // exceptions here and from UploadFile propagate unwrapped.
                targetMethod(tempFileName);

                using (WebClient client = new WebClient())
                {
                    client.UploadFile(uri, tempFileName);
                }
            }
            finally
            {
                // Runs even when the delegate or upload failed; a failed deletion is ignored.
                try
                {
                    //try to delete tempfile
                    File.Delete(tempFileName);
                }
                catch
                {
                    //do nothing
                }
            }
        }

        public static string GetTemporaryFileName()
        {
            string tempDir = GetTemporaryDirectory();
            return Path.Combine(tempDir, Path.GetRandomFileName());
        }

        public static string GetTemporaryDirectory()
        {
            string tempDir;

            // The key is looked up in AllKeys first because a missing setting would otherwise read
            // as null.
            if (StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CommonBehavior_TemporaryFileFolder"))
            {
                // A present but empty value makes Path.Combine return the bare file name, i.e. a
                // file in the current directory.
                tempDir = ConfigurationManager.AppSettings["CommonBehavior_TemporaryFileFolder"];
            }
            else
            {
                tempDir = @".\temp";
            }
            return tempDir;
        }
    }

}
