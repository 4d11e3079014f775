/*
 * Saves and loads any XML-serializable T with XmlSerializer. Both methods return the data wrapped
 * together with the path it was written to or read from.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace EnOceanTools.Data
{
    public class FileManager<T>
    {
        /// <summary>
        /// Pairs the loaded or saved data with the path it belongs to.
        /// </summary>
        public class File
        {
            private readonly T _data;
            private string _fileName;

            public File(T data, string fileName)
            {
                Data = data;
                FileName = fileName;
            }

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

        public File Save(string fileName, T data)
        {
            // FileMode.Create overwrites an existing file, so the old contents are lost even if
            // serialization fails partway.
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
            }
            return new File(data, fileName);
        }

        /// <summary>
        /// Throws InvalidDataException when the file holds no readable T, IOException when it can't be opened.
        /// </summary>
        public File Load(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    return new File((T)new XmlSerializer(typeof(T)).Deserialize(stream), fileName);
                }
                catch (InvalidOperationException e)
                {
                    throw new InvalidDataException(e.Message, e);
                }
            }
        }
    }
}
