using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Xml;

namespace PathSearch
{
    class Program
    {
        static void Main(string[] args)
        {
            string basepath = AppDomain.CurrentDomain.BaseDirectory;
            ArrayList pathList = new ArrayList();
            FindAllFiles(basepath, pathList);
            WriteFile(pathList);   
        }

        private static void WriteFile(ArrayList pathList)
        {

            string basepath = AppDomain.CurrentDomain.BaseDirectory;
            basepath = basepath.Substring(0, basepath.Length - 1);

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode rootNode = xmlDoc.CreateElement("root");
           


            foreach (string path in pathList)
            {
                if (path.IndexOf(".svn") > 0)//忽略.SVN文件夹
                {
                    continue;
                }
                string convertedPath = pathConvert(Path.GetDirectoryName(path), basepath);
                if (convertedPath == null || convertedPath == "")
                {
                    continue;
                }
                XmlNode node = xmlDoc.CreateElement("file");
                XmlAttribute attr = xmlDoc.CreateAttribute("name");
                attr.Value = Path.GetFileName(path);
                node.Attributes.Append(attr);
                attr = xmlDoc.CreateAttribute("path");
                attr.Value = convertedPath;
                node.Attributes.Append(attr);
                rootNode.AppendChild(node);
                Console.WriteLine(attr.Value);
               
            }
            xmlDoc.AppendChild(rootNode);
            xmlDoc.Save("files.xml");
        }



        private static void FindAllFiles(string path, ArrayList filelist)
        {
            string[] thisdir = Directory.GetFiles(path);
            foreach (string ss in thisdir)
            {
                filelist.Add(ss);
            }
            string[] otherdir = Directory.GetDirectories(path);
            foreach (string ss in otherdir)
            {
                FindAllFiles(ss, filelist);
            }
        }

        private static string pathConvert(string path1, string path2)
        {
            string result = "";
            if (path1.IndexOf(path2) == 0)
            {
                result = path1.Substring(path2.Length, path1.Length - path2.Length);
            }
            else
            {
                
                string[] path1_use = path1.Split('\\');
                string[] path2_use = path2.Split('\\');
                int i = 0;
                for (i = 0; i < path2_use.Count(); i++)
                {
                    if (path2_use[i] != path1_use[i])
                    {
                        break;
                    }
                }
                int pos = i;
                for (; i < path2_use.Count(); i++)
                {
                    result += "..\\";
                }
                for (i = pos; i < path1_use.Count(); i++)
                {
                    result += path1_use[i] + (i == path1_use.Count() - 1 ? "" : "\\");
                }

            }
           
           

            result = result.Replace('\\', '/');//将\\转换为/
            if (result != null && result.Length>0 && (result.ElementAt<char>(0) == '/' || result.ElementAt<char>(0) == '\\'))
            {
                result = result.Substring(1, result.Length-1);
            }
            return result;
        }
    }
}
