/*
 * Moves byte content to and from a WebDAV server, with server URL, user name, password and log
 * directory read from the project resources. GetInstance hands out one shared instance, created
 * lazily under a double-checked lock. An upload builds a folder path from the root, the current
 * year, month and day and a millisecond stamp, creates each folder level with MKCOL from the top
 * down, then PUTs the bytes to a file named by the same stamp plus the original extension. A
 * download GETs a path and gathers the body into an array. Both public methods catch exceptions,
 * log them, put the message in msg and return null.
 */
using tallaViaCommon.Utils;
using evteRia.Properties;
using evteRia.WebDav.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using FileInfo = evteRia.WebDav.Entity.FileInfo;

namespace evteRia.WebDav.Service
{
    public class FileService
    {
        /// <summary>
        /// 单例模式
        /// </summary>
        /// 定义一个标识确保线程同步
        private static readonly object Lock = new object();
        /// <summary>
        /// Null until the first GetInstance call assigns it under Lock; the private constructor
        /// keeps other code from creating more instances.
        /// </summary>
        private static FileService Instance = null;

        private FileService() { }

        /// <summary>
        /// 公共的获取唯一实例的访问点
        /// </summary>
        /// <returns>唯一实例</returns>
        public static FileService GetInstance()
        {
            //当第一个线程运行到这里时，此时会对locker对象 "加锁"，
            //当第二个线程运行该方法时，首先检测到locker对象为"加锁"状态，该线程就会挂起等待第一个线程解锁
            //lock语句运行完之后（即线程运行完之后）会对该对象"解锁"
            //在.NET中，lock是通过Monitor类来实现的
            //lock(this.Lock)等同于：System.Threading.Monitor.Enter(this.Lock)...try {...} finally { System.Threading.Monitor.Exit(this.Lock); }
            //双重锁定只需要一句判断就可以了
            //如果uniqueInstance已经被实例化，直接返回，如果没有被实例化，需要加锁再看
            if (Instance == null)
            {
                //只有在第一次实例化的时候才会执行加锁
                lock (Lock)
                {
                    //如果是第一次，判断被锁定的Lock对象下的Instance对象是否实例化，只有在第一次实例化时才会进入if语句
                    if (Instance == null)
                    {
                        // The inner check matters when two threads both passed the outer one: the
                        // thread entering the lock second finds the instance already made.
                        Instance = new FileService();
                    }
                }
            }

            return Instance;
        }

        /// <summary>
        /// 上传图片并返回文件实体
        /// </summary>
        /// <param name="bytes">要上传的图片</param>
        /// <param name="msg">返回信息</param>
        /// <returns>文件实体</returns>
        public FileInfo UploadByteArrayToWebDav(byte[] bytes, string webDavRootPath, string fileName, out string msg)
        {

            try
            {

                msg = "";
                //文件名  
                DateTime time = DateTime.Now;
                // Path.GetExtension keeps the dot, so report.pdf gives .pdf; a name without an
                // extension leaves the stored file name as the bare stamp.
                string extensionName = string.IsNullOrEmpty(Path.GetExtension(fileName)) ? "" : Path.GetExtension(fileName);
                //时间戳 从1970-1-1 0:0:0到现在时间的毫秒数
                long timeStamp = (long)(time - Convert.ToDateTime("1970-01-01 08:00:00")).TotalMilliseconds;

                // The root is normalized to start and end with a slash so it joins the server URL
                // and the year segment with one separator each; docs becomes /docs/. A null root
                // throws here and ends in the catch block.
                if (!webDavRootPath.StartsWith("/"))
                {
                    webDavRootPath = "/" + webDavRootPath;
                }

                if (!webDavRootPath.EndsWith("/"))
                {
                    webDavRootPath = webDavRootPath + "/";
                }

                //存储的文件夹路径，按照年月时分组,webDav的根名称 需要配置
                string fileFolderPath = string.Format("{0}{1}/{2}/{3}/{4}/", webDavRootPath, time.Year, time.Month, time.Day, timeStamp);
                //创建文件夹
                CreateFolder(fileFolderPath);
                //文件要存储路径
                string filePath = string.Format("{0}{1}", fileFolderPath, timeStamp + extensionName);

                //上传到webDav
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Properties.Resources.WebDavServer + filePath);
                httpWebRequest.Credentials = new NetworkCredential(Properties.Resources.WebDavUsername, Properties.Resources.WebDavPassword);
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Method = "PUT";
                // Buffering keeps the whole body in memory so the request can be resent after an
                // authentication challenge or redirect.
                httpWebRequest.AllowWriteStreamBuffering = true;
                //当数据大时，有可能报错流丢失 需要使用AllowWriteStreamBuffering属性
                using System.IO.Stream newStream = httpWebRequest.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Close();
                // An error status raises WebException here, so a rejected PUT takes the catch path
                // and returns null.
                httpWebRequest.GetResponse().Close();

                // Pairs the server-relative path, such as
                // /docs/<year>/<month>/<day>/<stamp>/<stamp>.pdf with month and day unpadded (3,
                // not 03), with the caller's original file name.
                return new FileInfo(filePath, fileName);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), MethodBase.GetCurrentMethod().Name,
                    ex.Message);
                // Callers tell failure by the null result, with msg holding the exception text;
                // ToString() in the log call yields this type's full name.
                return null;
            }
        }

        /// <summary>
        /// 下载WebDav文件
        /// </summary>
        /// <param name="path">文件在WebDav上的路径</param>
        /// <param name="msg">返回信息</param>
        /// <returns>返回文件字节流</returns>
        public byte[] DownloadFileFromWebDav(string path, out string msg)
        {
            try
            {
                // Same leading-slash rule as uploads, so a path returned in FileInfo can be passed
                // back as is.
                if (!path.StartsWith("/"))
                {
                    path = "/" + path;
                }
                msg = "";
                System.Net.WebRequest wr = System.Net.WebRequest.Create(new Uri(Properties.Resources.WebDavServer + path));
                wr.Method = "GET";
                // -1 disables the timeout, so a stalled server blocks the caller indefinitely.
                wr.Timeout = -1;
                wr.Credentials = new NetworkCredential(Properties.Resources.WebDavUsername, Properties.Resources.WebDavPassword);
                wr.PreAuthenticate = true;

                using System.Net.WebResponse wres = wr.GetResponse();
                using Stream responseStream = wres.GetResponseStream();

                List<byte> lstBtyes = new List<byte>();
                // Reads go through a 1 MiB buffer; Read may return fewer bytes than asked and
                // returns 0 only at the end of the stream.
                byte[] bytes = new byte[1048576];
                int line = responseStream.Read(bytes, 0, bytes.Length);

                while (line > 0)
                {
                    // Only the first line bytes are new on each pass; the rest of the buffer holds
                    // leftovers from earlier reads.
                    for (int i = 0; i < line; i++)
                    {
                        lstBtyes.Add(bytes[i]);
                    }
                    line = responseStream.Read(bytes, 0, bytes.Length);
                }
                responseStream.Close();

                // An empty file yields an empty array, so null still signals failure alone.
                return lstBtyes.ToArray();
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), MethodBase.GetCurrentMethod().Name,
                    ex.Message);
                return null;
            }
        }

        #region 支持方法
        /// <summary>
        /// 创建单级目录
        /// </summary>
        /// <param name="folder"></param>
        private void CreateSingleFolder(string folder)
        {
            if (!folder.StartsWith("/"))
            {
                folder = "/" + folder;
            }
            if (!folder.EndsWith("/"))
            {
                folder = folder + "/";
            }

            // Failures are only logged: a level that already exists makes MKCOL fail, and
            // CreateFolder goes on to the next level and the upload continues.
            try
            {
                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(Properties.Resources.WebDavServer + folder);
                hwr.Credentials = new NetworkCredential(Properties.Resources.WebDavUsername, Properties.Resources.WebDavPassword);
                // MKCOL creates a single collection and needs its parent to exist, which is why
                // CreateFolder calls this from the top level down.
                hwr.Method = "MKCOL";
                HttpWebResponse response = (HttpWebResponse)hwr.GetResponse();
                response.Close();
            }
            catch (Exception ex)
            {
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), MethodBase.GetCurrentMethod().Name,
                    ex.Message);
            }
        }

        /// <summary>
        /// 创建文件夹
        /// /a/b/c/d/
        /// </summary>
        /// <param name="folder"></param>
        private void CreateFolder(string folder)
        {
            // Splitting /docs/3/ gives empty first and last entries, which are skipped; the rest
            // builds /docs/ and then /docs/3/, one MKCOL each.
            string[] folders = folder.Split('/');

            string tempFolder = "/";

            foreach (string f in folders)
            {
                if (string.IsNullOrEmpty(f)) continue;
                tempFolder += f + "/";
                CreateSingleFolder(tempFolder);
            }

        }

        #endregion
    }
}
