/*
 * Opens a text file and hands the StreamReader to the caller, who must dispose it; any exception
 * from File.OpenText yields null instead, so callers must check.
 */
using UnityEngine;
using System.IO;

namespace SkillEditor {
    //FileReader代理类
    public class FileReaderProxy
    {

        public static StreamReader ReadFile(string fileName)
        {

            StreamReader sr = null;
            try
            {
                sr = File.OpenText(fileName);
            }
            catch (System.Exception)
            {

                return null;
            }

            return sr;
        }
    }

}
