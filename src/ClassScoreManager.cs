/*
 * Keeps one best-score table per game mode and saves and loads both as XML in a fixed folder on
 * external storage. Each Score keeps up to seven distinct positive values, highest first.
 * ReadScores does not change the instance it is called on: it returns a newly deserialized
 * manager, or the same instance if the file cannot be opened or parsed, so callers must keep the
 * returned object. WriteScores creates the folders if needed, writes a side file and then moves it
 * over the old file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Environment = Android.OS.Environment;

namespace huntgame
{
    [Serializable()]
    public class ClassScoreManager
    {
        [Serializable()]
        public class Score
        {
            /// <summary>
            /// Zero, negative and repeated values are ignored. After the descending sort an eighth
            /// entry is the smallest, so it is removed; for example, a full list whose lowest value
            /// is 5 given 9 keeps 9 and drops 5.
            /// </summary>
            public void AddScore(int value)
            {
                if(value > 0 && !ScoreList.Contains(value))
                {
                    ScoreList.Add(value);
                    ScoreList.Sort((a, b) => b.CompareTo(a));

                    if(ScoreList.Count > 7)
                        ScoreList.Remove(ScoreList[7]);
                }
            }

            /// <summary>
            /// Index 0 holds the highest value because AddScore sorts in descending order; an empty
            /// list gives 0.
            /// </summary>
            public int GetLastScore()
            {   
                if(ScoreList.Count == 0)
                    return 0;
                return ScoreList[0];
            }

            /// <summary>
            /// A public field, so XmlSerializer reads and writes it along with the two Score
            /// fields.
            /// </summary>
            public List<int> ScoreList = new List<int>();
        }

        public Score ScoreClassic = new Score();
        public Score ScoreTime = new Score();

        /// <summary>
        /// Any exception, such as a missing file or bad XML, is swallowed and the current instance
        /// is returned unchanged. DTD processing is prohibited for the reader.
        /// </summary>
        public ClassScoreManager ReadScores()
        {
            try
            {
                string sdDir = Environment.ExternalStorageDirectory.AbsolutePath;
                string path = Path.Combine(sdDir + "/Application/Cyledex Studio", "cyledex_hunt.xml");
                using var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                var serializer = new XmlSerializer(typeof(ClassScoreManager));
                return (ClassScoreManager)serializer.Deserialize(XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
            }
            catch (Exception)
            {
            }

            return this;
        }

        public void WriteScores()
        {
            string sdDir = Environment.ExternalStorageDirectory.AbsolutePath;
            if (!Directory.Exists(sdDir + "/Application"))
                Directory.CreateDirectory(sdDir + "/Application");
            if (!Directory.Exists(sdDir + "/Application/Cyledex Studio"))
                Directory.CreateDirectory(sdDir + "/Application/Cyledex Studio");

            string path = Path.Combine(sdDir + "/Application/Cyledex Studio", "cyledex_hunt.xml");
            // The scores go to a side file that then replaces the old one, so a failed write
            // leaves the old file whole.
            using var fileStream = new FileStream(path + ".tmp", FileMode.Create, FileAccess.Write);
            var serializer = new XmlSerializer(typeof(ClassScoreManager));
            serializer.Serialize(fileStream, this);
            fileStream.Close();
            File.Move(path + ".tmp", path, true);
        }
    }
}
