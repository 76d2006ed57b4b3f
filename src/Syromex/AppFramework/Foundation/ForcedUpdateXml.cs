/*
 * Holds the settings of a forced update as public fields and round-trips them through an XML file
 * whose root element FUpdateXml carries one child element per field, with the field's value as its
 * text. SaveToFile builds the whole document in memory in a fixed order and writes it, creating
 * the target folder if needed. LoadFromFile reads such a file back and sets each field whose
 * element it finds by name, so the order of elements does not matter. Both methods report failure
 * by returning false and writing the exception to the trace output instead of throwing.
 */
using System;
using System.Xml;

namespace Syromex.AppFramework.Foundation {
    public class ForcedUpdateXml {

        public int processid;
        public string downloadUrl;
        public string language;
        public string failJmpUrl;
        public string curVer;
        public int ustyle;
        /// <summary>
        /// Saved through ColorTranslator.ToHtml, so a known color is written by name and any other
        /// as #RRGGBB without its alpha; Color.Empty is written as an empty string and FromHtml
        /// reads that back as Color.Empty.
        /// </summary>
        public System.Drawing.Color color;

        public bool islaunch;
        public int hwnd;
        public string startapp;
        public string updateAppPath;
        public string md5hash;
        public string appid;

        public ForcedUpdateXml() { }

        /// <summary>
        /// Resets the fields to zero, empty or false; md5hash, appid and curVer keep their values.
        /// </summary>
        private void ClearData() {
            processid = 0;
            language = String.Empty;
            failJmpUrl = String.Empty;
            downloadUrl = String.Empty;

            startapp = String.Empty;
            updateAppPath = String.Empty;

            hwnd = 0;
            islaunch = false;
            color = System.Drawing.Color.Empty;
            ustyle = 0;
        }

        /// <summary>
        /// 通过 XML 文件加载更新配制信息
        /// </summary>
        /// <param name="filePath">XML 文件路径</param>
        /// <returns>bool</returns>
        public bool LoadFromFile(string filePath) {
            bool result = false;
            // A missing file returns false with no field changed.
            if (System.IO.File.Exists(filePath)) {
                XmlDocument cfg = new XmlDocument();
                // With no resolver, external DTDs and entities referenced in the file are not
                // fetched while loading.
                cfg.XmlResolver = null;
                try {
                    cfg.Load(filePath);

                    // SelectSingleNode on the document matches FUpdateXml only as the top element;
                    // if it is absent nothing is read, but the method still returns true.
                    XmlNode root = cfg.SelectSingleNode("FUpdateXml");
                    if (root != null) {
                        XmlNodeList nodes = root.ChildNodes;
                        XmlElement element;
                        // Elements whose names are not listed below are skipped, and if a name
                        // appears twice the later value wins. Names are matched case-sensitively,
                        // so an element named ProcessId would be ignored.
                        foreach (XmlNode node in nodes) {
                            element = (XmlElement)node;
                            if (String.Compare("processid", element.Name) == 0) {
                                // A non-numeric value makes Int32.Parse throw, which ends the
                                // loop. Fields read before it keep their new values, later ones
                                // keep their old values, and the method returns false.
                                processid = Int32.Parse(node.InnerText);
                            } else if (String.Compare("downloadUrl", element.Name) == 0) {
                                downloadUrl = node.InnerText;
                            } else if (String.Compare("language", element.Name) == 0) {
                                language = node.InnerText;
                            } else if (String.Compare("failJmpUrl", element.Name) == 0) {
                                failJmpUrl = node.InnerText;
                            } else if (String.Compare("ustyle", element.Name) == 0) {
                                ustyle = Int32.Parse(node.InnerText);
                            } else if (String.Compare("color", element.Name) == 0) {
                                color = System.Drawing.ColorTranslator.FromHtml(node.InnerText);
                            } else if (String.Compare("islaunch", element.Name) == 0) {
                                // Boolean.Parse ignores case, so the True or False written by
                                // SaveToFile reads back correctly.
                                islaunch = Boolean.Parse(node.InnerText);
                            } else if (String.Compare("hwnd", element.Name) == 0) {
                                hwnd = Int32.Parse(node.InnerText);
                            } else if (String.Compare("startapp", element.Name) == 0) {
                                startapp = node.InnerText;
                            } else if (String.Compare("updateAppPath", element.Name) == 0) {
                                updateAppPath = node.InnerText;
                            } else if (String.Compare("md5hash", element.Name) == 0) {
                                md5hash = node.InnerText;
                            } else if (String.Compare("appid", element.Name) == 0) {
                                appid = node.InnerText;
                            } else if (String.Compare("curVer", element.Name) == 0) {
                                curVer = node.InnerText;
                            }
                        }
                    }
                    result = true;
                } catch (Exception e) {
                    System.Diagnostics.Trace.WriteLine("ForcedUpdateXml.LoadFromFile error:" + e.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// 写入 XML 文件
        /// </summary>
        /// <param name="filePath">XML 文件路径</param>
        /// <returns>成功返回 true, 否则返回 false.</returns>
        public bool SaveToFile(string filePath) {
            bool result = false;

            // 创建 XmlDocument 实例
            XmlDocument cfg = new XmlDocument();

            // 创建 XML 声明部分
            XmlNode nodeXmlDeclaration = cfg.CreateXmlDeclaration("1.0", "utf-8", null);
            cfg.AppendChild(nodeXmlDeclaration);

            // 创建 XML 根元素: FUpdateXml
            XmlNode rootNode = cfg.CreateElement("FUpdateXml");
            cfg.AppendChild(rootNode);

            // Numbers and the bool are written with ToString, in the forms the Parse calls in
            // LoadFromFile accept, so a saved file loads back to the same values.
            CreateNode(cfg, rootNode, "processid", processid.ToString());
            CreateNode(cfg, rootNode, "downloadUrl", downloadUrl);
            CreateNode(cfg, rootNode, "language", language);
            CreateNode(cfg, rootNode, "failJmpUrl", failJmpUrl);

            CreateNode(cfg, rootNode, "ustyle", ustyle.ToString());
            CreateNode(cfg, rootNode, "color", System.Drawing.ColorTranslator.ToHtml(color));
            CreateNode(cfg, rootNode, "islaunch", islaunch.ToString());

            CreateNode(cfg, rootNode, "hwnd", hwnd.ToString());
            CreateNode(cfg, rootNode, "startapp", startapp);

            CreateNode(cfg, rootNode, "updateAppPath", updateAppPath);

            CreateNode(cfg, rootNode, "md5hash", md5hash);
            CreateNode(cfg, rootNode, "appid", appid);
            CreateNode(cfg, rootNode, "curVer", curVer);

            try {
                string directory = System.IO.Path.GetDirectoryName(filePath);
                // GetDirectoryName gives an empty string for a bare file name; the file is then
                // saved into the current directory without creating any folder.
                if (!String.IsNullOrEmpty(directory) && !System.IO.Directory.Exists(directory)) {
                    System.IO.Directory.CreateDirectory(directory);
                }
                // Save writes the utf-8 declaration built above and replaces any existing file at
                // that path.
                cfg.Save(filePath);
                result = true;
            } catch (Exception e) {
                System.Diagnostics.Trace.WriteLine("ForcedUpdateXml.SaveToFile error:" + e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Appends an element with no namespace under parentnode, holding value as its text;
        /// XmlDocument escapes markup characters in that text when saving.
        /// </summary>
        private void CreateNode(XmlDocument xmldoc, XmlNode parentnode, string name, string value) {
            XmlNode subnode = xmldoc.CreateNode(XmlNodeType.Element, name, null);
            subnode.InnerText = value;
            parentnode.AppendChild(subnode);
        }

    }
}
