/*
 * Moves files between this program and the FTP host, using the host, user name and password from
 * the global FTP settings. UploadSettings sends the first file in the startup folder whose name
 * contains the given text to the host's public_html folder, then deletes the local copy. Download
 * copies a remote path to a local file in 2048-byte chunks. Both log exceptions instead of
 * throwing, so callers learn of a failure only from the file system, as CheckForUpdate does with
 * File.Exists.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Windows.Forms;

namespace CALREBEX.Web
{
    class FTPStuff
    {
        public static void UploadSettings(string fileName)
        {     
            try
            {
                DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);
                FileInfo[] fi = dir.GetFiles();
                FileInfo addFile = null;
                // Matching is by substring, so "abc" matches "xabc.data", and the first match in
                // listing order is taken.
                foreach (FileInfo file in fi)
                {
                    try
                    {
                        if (file.Name.Contains(fileName))
                        {
                            addFile = file;
                            break;
                        }
                    }
                    catch 
                    {}
                }

                // When no file matches there is nothing to send, so the method returns without
                // logging.
                if (addFile == null)
                {
                    return;
                }
                string ftp = Settings.GeneralSettings.GlobalSettings.FTPSettings.Host;
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftp + "/public_html/" + addFile.Name));

                request.Credentials = new NetworkCredential(Settings.GeneralSettings.GlobalSettings.FTPSettings.UserName, Settings.GeneralSettings.GlobalSettings.FTPSettings.Password);
                request.KeepAlive = false;
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.UseBinary = true;
                // ContentLength is set from the file size before the request stream opens, and
                // binary mode sends the bytes unchanged.
                request.ContentLength = addFile.Length;
                int buffLength = 2048;
                byte[] buff = new byte[buffLength];
                int contentLen;
                using (FileStream fs = addFile.OpenRead())
                using (Stream strm = request.GetRequestStream())
                {
                    contentLen = fs.Read(buff, 0, buffLength);
                    while (contentLen != 0)
                    {
                        strm.Write(buff, 0, contentLen);
                        contentLen = fs.Read(buff, 0, buffLength);
                    }
                }
                // The local file is deleted only after its contents are written and the streams
                // are closed; if the upload throws, this is skipped and the file remains.
                if (File.Exists(addFile.FullName))
                    File.Delete(addFile.FullName);                

            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
            }
        }

        public static void Download(string localfilePath, string ftpFilePath)
        {
            FtpWebRequest request;
            FileStream localFileStream = null;
            FtpWebResponse response = null;

            try
            {
                // FileMode.Create creates the local file, or empties an existing one, before the
                // server is contacted.
                localFileStream =
                    new FileStream(localfilePath, FileMode.Create);

                request = (FtpWebRequest)WebRequest.Create(
                    new Uri("ftp://" + Settings.GeneralSettings.GlobalSettings.FTPSettings.Host + "/" + ftpFilePath));
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.Credentials = new NetworkCredential(Settings.GeneralSettings.GlobalSettings.FTPSettings.UserName, Settings.GeneralSettings.GlobalSettings.FTPSettings.Password);

                response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                readCount = responseStream.Read(buffer, 0, bufferSize);

                while (readCount > 0)
                {
                    localFileStream.Write(buffer, 0, readCount);
                    readCount = responseStream.Read(buffer, 0, bufferSize);
                }

                // On success all three are closed here; the catch closes them on failure.
                responseStream.Close();
                localFileStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                OpSystem.LogException(ex);
                // A failed download leaves no file, so the caller's existence check sees the failure.
                if (response != null)
                    response.Close();
                if (localFileStream != null)
                {
                    localFileStream.Close();
                    File.Delete(localfilePath);
                }
            }
        }
    }
}
