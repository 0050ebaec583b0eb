namespace evteRia.WebDav.Entity
{
    /// <summary>
    /// 文件详情
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Same simple name as System.IO.FileInfo, so files importing both namespaces must qualify
        /// which one they mean.
        /// </summary>
        private string pathOnServer;

        /// <summary>
        /// path on server
        /// </summary>
        public string PathOnServer
        {
            get { return pathOnServer; }
            set { pathOnServer = value; }
        }

        private string originalFileName;

        /// <summary>
        /// 原文件名
        /// </summary>
        public string OriginalFileName
        {
            get { return originalFileName; }
            set { originalFileName = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="pathOnServer"></param>
        /// <param name="originalFileName"></param>
        public FileInfo(string pathOnServer, string originalFileName)
        {
            // Values are stored as given, with no null or format check.
            PathOnServer = pathOnServer;
            OriginalFileName = originalFileName;
        }
    }
}
