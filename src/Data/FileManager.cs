using System.IO;
using System.Xml.Serialization;

namespace EnOceanTools.Data
{
    public class FileManager<T>
    {
        /// <summary>
        /// Pairs loaded data with the file name it belongs to; only this class can change the name.
        /// </summary>
        public class File
        {
            private readonly T _data;
            private string _fileName;

            public T Data
            {
                get;
            }

            public string FileName
            {
                get; 
                private set;
            }
        }
    }
}
