/*
 * Packs an order folder into zip archives and unpacks archives, with packing driven by an XML list
 * of ZipList/Var entries. CYNENORCreateZip runs a fixed sequence: load the list, check the level-1
 * entries, write the Sign-named .dsg archive from level-1 files, check the level-2 entries and the
 * bom.cxb/bom.cxml sizes, write the password-protected bom.cxz from level-2 files, then check the
 * level-0 entries and write the plain archive. Status moves between these methods as the strings
 * "1" (success) and "2" (failure), and failures are logged through LogHelper rather than thrown.
 * Sign is read once in the static constructor and used both for naming the .dsg and as the
 * fallback name when checks look for it.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using CreateOrder.Helper;
using ICSharpCode.SharpZipLib.Zip;
using System.Configuration;

namespace order.ZIP
{
    /// <summary>
    /// All members are static, and Sign is the only shared state.
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// Base name of the design archive written into the source folder as Sign + ".dsg", and the
        /// name CYNENORCheckFileExist falls back to for a dsg entry it cannot find.
        /// </summary>
        public static string Sign;
        /// <summary>
        /// Runs once before the class is first used. A missing or empty "Sign" app setting leaves
        /// Sign as "design", so it is non-empty afterwards unless other code assigns it.
        /// </summary>
        static ZipHelper()
        {
            Sign = "";
            Sign = ConfigurationManager.AppSettings["Sign"];
            if (string.IsNullOrEmpty(Sign))
            {
                Sign = "design";
            }
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="sourceFilePath">待压缩文件路径</param>
        /// <param name="destinationZipFilePath">输出路径</param>
        public static void CreateZip(string sourceFilePath, string destinationZipFilePath)// 创建zip
        {
            // The trailing separator makes LastIndexOf("\\") in CreateZipFiles land at the end of
            // the root, so entry names start just after it. An empty path throws here because of
            // the last-character index.
            if (sourceFilePath[sourceFilePath.Length - 1] != Path.DirectorySeparatorChar)
                sourceFilePath += Path.DirectorySeparatorChar;
            ZipOutputStream zipStream = new ZipOutputStream(File.Create(destinationZipFilePath));
            zipStream.SetLevel(6);// 压缩质量和压缩速度的平衡点
            CreateZipFiles(sourceFilePath, zipStream);

            // Finish writes the archive's central directory; Close then closes the underlying
            // file.
            zipStream.Finish();
            zipStream.Close();
        }//创建zip

        /// <summary>
        /// 遍历压缩
        /// </summary>
        /// <param name="sourceFilePath">待压缩的文件路径</param>
        /// <param name="zipStream">压缩输出流</param>
        private static void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream)// 生成zip文件
        {
            // nameStart is computed once from the root and passed unchanged through the recursion,
            // so files in subfolders keep their relative folder path in the entry name.
            CreateZipFiles(sourceFilePath, zipStream, sourceFilePath.LastIndexOf("\\") + 1);
        }

        private static void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, int nameStart)
        {
            // Returns both files and subdirectories; directories recurse and files become entries,
            // so an empty directory adds nothing to the archive.
            string[] filesArray = Directory.GetFileSystemEntries(sourceFilePath);
            foreach (string file in filesArray)
            {
                if (Directory.Exists(file))
                {
                    CreateZipFiles(file, zipStream, nameStart);
                }
                else
                {
                    // Each file is read whole into memory with a single Read of its full length
                    // before its entry is written.
                    FileStream fileStream = File.OpenRead(file);
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    // Entry names are relative to the top-level root. For root "C:\a\", "C:\a\x.txt"
                    // gives "x.txt" and "C:\a\sub\deep\y.txt" gives "sub\deep\y.txt".
                    string tempFile = file.Substring(nameStart);
                    ZipEntry entry = new ZipEntry(tempFile);
                    // The entry gets the packing time, not the file's own timestamp.
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileStream.Length;
                    fileStream.Close();
                    // PutNextEntry must come before Write so the bytes are stored under this
                    // entry.
                    zipStream.PutNextEntry(entry);
                    zipStream.Write(buffer, 0, buffer.Length);
                }
            }
        }//生成zip文件

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="file">解压文件（路径+文件名）</param>
        /// <param name="dir">目标路径</param>
        /// <returns></returns>
        public static bool UncompressZip(string file, string dir)
        {
            // Any exception, including a missing or corrupt archive, returns false instead of
            // propagating; true means every entry was read to the end.
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // The full path with a trailing separator lets the prefix test below reject
                // entries that resolve outside dir; without the separator, "C:\out2\x" would pass
                // a test against "C:\out".
                string baseFullPath = Path.GetFullPath(dir);
                if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFullPath += Path.DirectorySeparatorChar;
                }
                //解压文件 
                ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(file));
                ZipEntry ent;
                while ((ent = zipInputStream.GetNextEntry()) != null)
                {
                    // Entries whose names climb out or are rooted are skipped without notice; e.g.
                    // dir "C:\out" and entry "..\x.txt" resolve to "C:\x.txt", which lacks the
                    // "C:\out\" prefix.
                    string entryFullPath = Path.GetFullPath(Path.Combine(dir, ent.Name));
                    if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // A folder entry such as "sub/" has an empty file name, so only the folder is
                    // created; a file entry creates its parent folder before the file.
                    string directoryName = Path.GetDirectoryName(ent.Name);
                    string fileName = Path.GetFileName(ent.Name);
                    if (directoryName != string.Empty)
                    {
                        Directory.CreateDirectory(dir + "\\" + directoryName);
                    }
                    if (fileName != string.Empty)
                    {
                        FileStream fileStream = File.Create(dir + "\\" + ent.Name);
                        // Data is copied in chunks of up to 2048 bytes until Read returns 0, which
                        // marks the end of the current entry, not of the whole archive.
                        int size = 2048;
                        byte[] buffer = new byte[2048];
                        while (true)
                        {
                            size = zipInputStream.Read(buffer, 0, buffer.Length);
                            if (size > 0)
                                fileStream.Write(buffer, 0, size);
                            else
                                break;
                        }
                        fileStream.Close();
                    }
                }
                zipInputStream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//解压文件

        /// <summary>
        /// 多层压缩文件
        /// </summary>
        /// <param name="sourceFilePath">待压缩文件路径</param>
        /// <param name="destinationZipFilePath">输出路径</param>
        /// <param name="files">压缩列表文件路径</param>
        public static string CYNENORCreateZip(string sourceFilePath, string destinationZipFilePath, string files)
        {
            try
            {
                XmlDocument xmlDoc = null;
                // files is the path of the XML packing list. If it does not exist, nothing is
                // written and "2" is returned.
                if (File.Exists(files))
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(files);
                }
                if (xmlDoc == null)
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包列表文件不存在！");
                    return "2";
                }

                //检查配置文件里的设计文件所需的文件全不全
                string f1 = CYNENORCheckFileExist(sourceFilePath, "1", xmlDoc);
                // Level 1 is checked before building the design archive, so no .dsg is written
                // when a required level-1 entry is missing.
                if (f1 == "2")
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包设计文件所需要的源文件不全！");
                    return "2";
                }

                //打包设计文件
                string result = CYNENORCreateDesignFile(sourceFilePath, xmlDoc);
                // The .dsg is built before the level-2 check because a level-2 dsg entry can fall
                // back to the Sign-named file this step writes, and the level-2 pass keeps .dsg
                // files.
                if (result == "2")
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包设计文件的过程出现异常！");
                    return result;
                }

                //检查配置文件里的加密压缩包所需的文件全不全
                string f = CYNENORCheckFileExist(sourceFilePath, "2", xmlDoc);
                if (f == "2")
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包cxz文件所需要的源文件不全！");
                    return "2";
                }
                // Only existence and a length above zero are tested for bom.cxb and bom.cxml.
                if (!CYNENORCheckFileSize(sourceFilePath))
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "下单生成的cxml文件的大小比原始文件小！");
                    return "2";
                }
                // bom.cxz sits inside the source folder, so the new archive shows up in the folder
                // listing while it is being packed, and it is added only if the list names it at
                // level 2.
                string destinationczxZipFilePath = sourceFilePath + "\\bom.cxz";
                //删除已存在的压缩包
                if (File.Exists(destinationczxZipFilePath))
                {
                    File.Delete(destinationczxZipFilePath);
                }

                //压缩加密文件包
                if (sourceFilePath[sourceFilePath.Length - 1] != Path.DirectorySeparatorChar)
                    sourceFilePath += Path.DirectorySeparatorChar;
                ZipOutputStream czxStream = new ZipOutputStream(File.Create(destinationczxZipFilePath));
                czxStream.SetLevel(6);// 压缩质量和压缩速度的平衡点
                // The password is the lowercase hex MD5 of the fixed text "cxz", so every bom.cxz
                // gets the same 32-character password.
                string Pwd = GetMd5Hash("cxz");
                czxStream.Password = Pwd;
                result = CYNENORCreateZipFiles(sourceFilePath, czxStream, "2", xmlDoc);
                czxStream.Finish();
                czxStream.Close();

                //检查配置文件里的明文压缩包所需的文件全不全
                string f2 = CYNENORCheckFileExist(sourceFilePath, "0", xmlDoc);
                // Level 0 is checked only after the .dsg and .cxz exist, so a list entry for
                // either can be satisfied by the files just written.
                if (f2 == "2")
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包zip文件所需要的源文件不全！");
                    return "2";
                }

                //压缩明文文件包
                if (sourceFilePath[sourceFilePath.Length - 1] != Path.DirectorySeparatorChar)
                    sourceFilePath += Path.DirectorySeparatorChar;
                ZipOutputStream zipStream = new ZipOutputStream(File.Create(destinationZipFilePath));
                zipStream.SetLevel(6);// 压缩质量和压缩速度的平衡点
                result = CYNENORCreateZipFiles(sourceFilePath, zipStream, "0", xmlDoc);

                zipStream.Finish();
                zipStream.Close();

                // Only the plain zip's result is returned. A level-2 packing failure is logged
                // inside CYNENORCreateZipFiles but does not change this value.
                return result;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(ZipHelper), "打包文件异常！" + ex);
                return "2";
            }
        }//创建cxm类型的压缩文件

        /// <summary>
        /// 遍历压缩
        /// </summary>
        /// <param name="sourceFilePath">待压缩的文件路径</param>
        /// <param name="zipStream">压缩输出流</param>
        private static string CYNENORCreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, string type, XmlDocument xmlDoc = null)// 生成zip文件
        {
            // A failing list lookup or any I/O exception returns "2" after logging. The caller is
            // still responsible for finishing and closing zipStream.
            try
            {
                //读取打包需要的文件配置文件
                string x = @"ZipList/Var";
                XmlNodeList tempxmllist = null;
                // Var nodes of every level are read here, and the level attribute is compared for
                // each file below.
                tempxmllist = xmlDoc.SelectNodes(x);
                if (tempxmllist == null)
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包文件列表不存在内容！");
                    return "2";
                }
                if (!(tempxmllist.Count > 0))
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "打包文件列表不存在内容！");
                    return "2";
                }
                //读取打包文件
                string[] filesArray = Directory.GetFileSystemEntries(sourceFilePath);
                foreach (string file in filesArray)
                {
                    int fiy = file.LastIndexOf(Path.DirectorySeparatorChar);
                    string tempfile = file.Substring(fiy + 1);
                    //过滤设计文件
                    if (tempfile.Contains(".cx3d"))
                    {
                        // A .cx3d file is dropped when a .cxf with the same base exists; e.g. with
                        // "a.cx3d" and "a.cxf" present, only "a.cxf" can be packed.
                        string tempstr = file.Replace(".cx3d", ".cxf");
                        if (File.Exists(tempstr))
                        {
                            continue;
                        }
                    }
                    if (tempfile.Contains(".cxf"))
                    {
                        // The .cxf is then looked up under its .cx3d name, so a list entry
                        // "a.cx3d" selects "a.cxf". The entry written to the zip still uses the
                        // real file name.
                        tempfile = tempfile.Replace(".cxf", ".cx3d");
                    }
                    //过滤zip包内不需要添加的文件
                    if ((type == "1" || type == "0") && tempfile.Contains(".dsg"))
                    {
                        // .dsg files never go into level-0 or level-1 archives, which also keeps
                        // the .dsg being written during the level-1 pass from packing itself.
                        continue;
                    }
                    //查找对应文件配置列表
                    if (type == "2" && tempfile.Contains(".pdf"))
                    {
                    }
                    else
                    {
                        // Reached for every file except .pdf files at level 2, which skip the
                        // lookup and are always packed. The name and level attributes must match
                        // exactly, case-sensitively, and the first match wins.
                        XmlNode checknode = null;
                        foreach (XmlNode node in tempxmllist)
                        {
                            XmlElement element = node as XmlElement;
                            if (element != null && element.GetAttribute("name") == tempfile && element.GetAttribute("level") == type)
                            {
                                checknode = node;
                                break;
                            }
                        }
                        // A .dsg file is kept even without a matching entry, which only happens at
                        // level 2 because levels 0 and 1 already skipped it.
                        if (!tempfile.Contains(".dsg"))
                        {
                            if (checknode == null)
                            {
                                continue;
                            }
                        }
                    }

                    //开始压缩
                    if (Directory.Exists(file))
                    {
                        // Entry names are relative to the source folder; e.g. "C:\src\img" gives
                        // entries like "img\p.png".
                        CreateZipFiles(file, zipStream);
                    }
                    else
                    {
                        FileStream fileStream = File.OpenRead(file);
                        byte[] buffer = new byte[fileStream.Length];
                        fileStream.Read(buffer, 0, buffer.Length);
                        // sourceFilePath ends with a separator, so this yields the bare file name;
                        // e.g. "C:\src\bom.cxml" gives "bom.cxml".
                        string tempFile = file.Substring(sourceFilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        ZipEntry entry = new ZipEntry(tempFile);
                        entry.DateTime = DateTime.Now;
                        entry.Size = fileStream.Length;
                        fileStream.Close();
                        zipStream.PutNextEntry(entry);
                        zipStream.Write(buffer, 0, buffer.Length);
                    }
                }
                // Returns "1" even when no file matched and nothing was added.
                return "1";
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(ZipHelper), "打包文件过程出现异常！" + ex);
                return "2";
            }
        }//创建打包文件

        /// <summary>
        /// 打包设计文件
        /// </summary>
        /// <param name="sourceFilePath">待压缩的文件路径</param>
        private static string CYNENORCreateDesignFile(string sourceFilePath, XmlDocument xmlDoc = null)// 生成zip文件
        {
            try
            {
                // After the static constructor Sign is non-empty unless reassigned; an empty value
                // is only logged and packing continues.
                if (string.IsNullOrEmpty(ZipHelper.Sign))
                {
                    LogHelper.WriteLog(typeof(ZipHelper), "获取注册表配置异常！");

                }
                // With the default Sign the archive is e.g. "C:\src\design.dsg", inside the folder
                // being packed.
                string destinationZipFilePath = sourceFilePath + "\\" + Sign + ".dsg";
                if (File.Exists(destinationZipFilePath))
                {
                    File.Delete(destinationZipFilePath);
                }
                if (sourceFilePath[sourceFilePath.Length - 1] != Path.DirectorySeparatorChar)
                    sourceFilePath += Path.DirectorySeparatorChar;
                ZipOutputStream zipStream = new ZipOutputStream(File.Create(destinationZipFilePath));
                zipStream.SetLevel(6);// 压缩质量和压缩速度的平衡点
                string result = CYNENORCreateZipFiles(sourceFilePath, zipStream, "1", xmlDoc);
                // The stream is finished and closed on both outcomes, so the file handle is
                // released; after a failure the partial .dsg stays on disk.
                if (result == "2")
                {
                    zipStream.Finish();
                    zipStream.Close();
                    return "2";
                }
                zipStream.Finish();
                zipStream.Close();
                return "1";
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(ZipHelper), "打包设计文件过程出现异常！" + ex);
                return "2";
            }
        }//打包设计文件

        /// <summary>
        /// 打包检查文件存不存在
        /// </summary>
        /// <param name="sourceFilePath">待压缩文件路径</param>
        /// <param name="lever">层级</param>
        /// <param name="xmlDoc">打包文件配置文件</param>
        private static string CYNENORCheckFileExist(string sourceFilePath, string lever, XmlDocument xmlDoc = null)
        {
            // Selects only the Var entries whose level attribute equals lever.
            string x = @"ZipList/Var[@level='" + lever + "']";
            XmlNodeList tempxmllist = null;
            tempxmllist = xmlDoc.SelectNodes(x);
            if (tempxmllist == null)
            {
                LogHelper.WriteLog(typeof(ZipHelper), lever + " 打包文件不存在内容！");
                return "2";
            }
            else
            {
                foreach (XmlNode xml in tempxmllist)
                {
                    // Each entry needs mustexist, name and type attributes. A missing one makes
                    // GetNamedItem return null, and the resulting exception is not caught here but
                    // by CYNENORCreateZip, which returns "2".
                    string mustexist = xml.Attributes.GetNamedItem("mustexist").Value;
                    string checkfilename = xml.Attributes.GetNamedItem("name").Value;
                    string filetype = xml.Attributes.GetNamedItem("type").Value;
                    string sfp = sourceFilePath + "\\" + checkfilename;
                    // For cx3d entries the .cxf file is checked when it exists, matching the
                    // substitution in CYNENORCreateZipFiles.
                    if (filetype == "cx3d")
                    {
                        string tempstr = sfp.Replace(".cx3d", ".cxf");
                        if (File.Exists(tempstr))
                        {
                            checkfilename = checkfilename.Replace(".cx3d", ".cxf");
                            sfp = sourceFilePath + "\\" + checkfilename;
                        }
                    }
                    // A dsg entry missing under its own name is checked as Sign.dsg, which
                    // CYNENORCreateDesignFile writes before the level-2 check.
                    if (filetype == "dsg")
                    {
                        if (!File.Exists(sfp))
                        {
                            //替换成配置文件的设计文件名
                            sfp = sourceFilePath + "\\" + Sign + ".dsg";
                        }
                    }
                    bool b = true;
                    // An empty type marks the name as a folder, so directory existence is tested
                    // instead.
                    if (filetype == "")
                    {
                        b = Directory.Exists(sfp);
                    }
                    else
                    {
                        b = File.Exists(sfp);
                    }
                    // Only entries with mustexist "1" can fail the check, and the first missing
                    // one returns "2"; other entries are tested and their result ignored.
                    if (mustexist == "1")
                    {
                        if (!b)
                        {
                            return "2";
                        }
                    }
                }
                return "1";
            }
        }//打包检查文件存不存在

        /// <summary>
        /// 打包检查cxb和cxml文件是否存在且不为空
        /// </summary>
        /// <param name="sourceFilePath">待压缩文件路径</param>
        private static bool CYNENORCheckFileSize(string sourceFilePath)
        {
            string CXBlock = sourceFilePath + "\\bom.cxb";
            string CXMLBlock = sourceFilePath + "\\bom.cxml";
            if (!File.Exists(CXBlock) || !File.Exists(CXMLBlock))
            {
                return false;
            }

            FileInfo cxI = new FileInfo(CXBlock);
            FileInfo cxmlI = new FileInfo(CXMLBlock);
            if (cxI.Length > 0 && cxmlI.Length > 0)
            {
                return true;
            }
            return false;
        }//打包检查cxb和cxml文件是否存在且不为空
        /// <summary>
        /// Encoding.Default follows the system code page, so non-ASCII input can hash differently
        /// on other machines. Format "x2" gives two lowercase hex digits per byte, which makes 32
        /// characters for MD5's 16 bytes.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }//生成MD5
    }
}
