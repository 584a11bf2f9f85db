/*
 * Writes a whole string to a file, replacing any existing contents, and returns true, or false if
 * any exception is thrown.
 */
using UnityEngine;
using System.IO;

namespace SkillEditor {
    //FileWriter代理类
    public class FileWriterProxy {

        //输出内容至文件
        public static bool Write(string fileName, string content)
        {

            StreamWriter sw = null;

            try
            {

                sw = new StreamWriter(fileName);
                sw.Write(content);
                sw.Close();

            }catch(System.Exception)
            {

                // sw is null when the constructor itself threw; otherwise the writer is closed so
                // the file handle is released.
                if (sw != null)
                {
                    sw.Close();
                }

                return false;
            }

            return true;
        }
    }
}
