/*
 * Reads and writes a menu XML file, application settings and a template mapping file for the
 * WinForms client. The menu file holds a two-level menu tree, filtered by the current user's
 * tasks, and a styles section whose selected style name can be read or rewritten in place. The
 * settings hold a remembered login name with its flag, a password error count with its last time,
 * and the software title. Receipt template mappings are loaded once from a separate file and then
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GARNELIO.Common.Model;
using GARNELIO.Winform.Const;
using Light.Framework.Castle;
using Light.Utility;

namespace GARNELIO.Winform.Helper
{
    /// <summary>
    /// 对应xml菜单文件的操作帮助类
    /// </summary>
    class XmlHelper
    {
        /// <summary>
        /// Read once when the type is first used. When the setting is absent it falls back to a
        /// relative path, resolved against the working directory.
        /// </summary>
        public static string MenuPath = ApplicationSetting.ReadAppSetting(UIConsts.ConfigNode_MenuPath, "Data\\menu.xml");

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <returns></returns>
        public static List<MenuNode> GetMenuFromXML()
        {
            // Reloads and refilters the file on each call; nothing is cached.
            return ReadMenu();
        }

        /// <summary>
        /// 读取菜单
        /// 直接通过LINQ To XML  读取菜单结构  并且排序
        /// 并且进行权限判断  没有权限的直接移除
        /// </summary>
        public static List<MenuNode> ReadMenu()
        {
            try
            {
                XElement xmlTree = XElement.Load(XmlHelper.MenuPath);
                // Each child element of each menu element under the root becomes a top node, and
                // its direct children become Items; deeper levels are not read. A missing
                // attribute throws here, and a non-integer order throws in int.Parse.
                List<MenuNode> all = xmlTree.Elements("menu").Elements().Select(m => new MenuNode()
                {   
                    ID = m.Attribute("ID").Value,
                    DisplayOrder = int.Parse(m.Attribute("同层结点的排序号").Value),
                    DisplayText = m.Attribute("结点文本").Value,
                    Name = m.Attribute("映射模块").Value,
                    PageName = m.Attribute("映射模块").Value,
                    BgPicture = m.Attribute("背景图片").Value,
                    Authority = m.Attribute("权限名").Value,
                    Items = m.Elements().Select(c => new MenuNode()
                        {
                            ID = c.Attribute("ID").Value,
                            DisplayOrder = int.Parse(c.Attribute("同层结点的排序号").Value),
                            DisplayText = c.Attribute("结点文本").Value,
                            Name = c.Attribute("映射模块").Value,
                            PageName = c.Attribute("映射模块").Value,
                            BgPicture = c.Attribute("背景图片").Value,
                            Authority = c.Attribute("权限名").Value
                        }
                    ).ToList()
                }).ToList();
                //排序
                all = all.OrderBy(t => t.DisplayOrder).ToList();
                #region 根据权限切分菜单列表  开始
                // Sorting ran first, so kept nodes stay in display order: orders 3, 1, 2 give 1,
                // 2, 3, and equal orders keep file order because OrderBy is stable. Only top nodes
                // are filtered; their Items are kept whatever their authority names.
                List<MenuNode> left = new List<MenuNode>();
                foreach (MenuNode one in all)
                {
                    // A node is kept when the user has its task or when its authority name is
                    // empty.
                    if (ServerApplication.User.HasTask(one.Authority) || string.IsNullOrEmpty(one.Authority))
                        left.Add(one);
                }
                #endregion

                return left;
            }
            catch (Exception ex)
            {
                // Any failure above, including a missing file, surfaces as an ArgumentException
                // that carries only the inner message.
                throw new ArgumentException("菜单获取失败：" + ex.Message);
            }
        }
        /// <summary>
        /// 获取设置的样式
        /// </summary>
        /// <returns></returns>
        public static UIStyle GetDefaultStyle()
        {
            XElement xmlTree = XElement.Load(XmlHelper.MenuPath);
            XElement stylesElement = xmlTree.Element("styles");
            string selectedStyleName = stylesElement.Attribute("样式名").Value;
            // The style named on the styles element must exist among its style children, else
            // First throws. A missing styles element throws a NullReferenceException, and nothing
            // in this method is caught.
            XElement selectedStyleElement = stylesElement.Elements("style").First(t => t.Attribute("样式名").Value == selectedStyleName);
            string bg = selectedStyleElement.Attribute("背景色").Value;
            return new UIStyle(selectedStyleName, bg);
        }

        /// <summary>
        /// 获取默认的样式名称
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultStyleName()
        {
            XElement xmlTree = XElement.Load(XmlHelper.MenuPath);
            XElement stylesElement = xmlTree.Element("styles");
            return stylesElement.Attribute("样式名").Value;
        }

        /// <summary>
        /// 设置当前样式
        /// </summary>
        /// <param name="styleName"></param>
        public static void SetDefaultStyle(string styleName)
        {
            XElement xmlTree = XElement.Load(XmlHelper.MenuPath);
            XElement stylesElement = xmlTree.Element("styles");
            // Saves the whole file, so the menu section is written back as loaded. The next
            // GetDefaultStyle or GetDefaultStyleName call reads the new name.
            stylesElement.Attribute("样式名").Value = styleName;
            xmlTree.Save(XmlHelper.MenuPath);
        }

        #region 记住登录名
        static string configNode_Remember = "RememberMe";
        static string configNode_LoginName = "UserName";
        /// <summary>
        /// 获取登录名
        /// </summary>
        /// <returns></returns>
        public static string GetLoginName()
        {
            // The stored name is returned only while the flag is exactly "1". SetUnRemember clears
            // the flag but leaves the name stored.
            if (ApplicationSetting.ReadAppSetting(configNode_Remember, "") == "1")
            {
                return ApplicationSetting.ReadAppSetting(configNode_LoginName, "");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 设置不记住登录名
        /// </summary>
        public static void SetUnRemember()
        {
            ApplicationSetting.WriteAppSetting(configNode_Remember, "0");
        }

        /// <summary>
        /// 记住登录名
        /// </summary>
        /// <param name="name"></param>
        public static void SetRemember(string name)
        {
            ApplicationSetting.WriteAppSetting(configNode_Remember, "1");
            ApplicationSetting.WriteAppSetting(configNode_LoginName, name);
        }
        #endregion

        #region 密码错误计数
        static string configNode_ErrorTimes = "ErrorTimes";
        static string configNode_LastErrorTime = "LastErrorTime";
        /// <summary>
        /// 密码错误次数
        /// </summary>
        /// <returns></returns>
        public static int GetErrorTimes()
        {
            // An absent setting yields the empty default, which int.Parse rejects with a
            // FormatException, so SetErrorTimes must have run first.
            return int.Parse(ApplicationSetting.ReadAppSetting(configNode_ErrorTimes, ""));
        }

        /// <summary>
        /// 上次错误时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetLastErrorTime()
        {
            // The same holds for the time. It is written with the current culture's format, so
            // reading it back relies on that same culture.
            return DateTime.Parse(ApplicationSetting.ReadAppSetting(configNode_LastErrorTime, ""));
        }

        /// <summary>
        /// 设置错误次数
        /// </summary>
        /// <param name="times"></param>
        /// <param name="time"></param>
        public static void SetErrorTimes(int times, DateTime time)
        {
            ApplicationSetting.WriteAppSetting(configNode_ErrorTimes, times.ToString());
            ApplicationSetting.WriteAppSetting(configNode_LastErrorTime, time.ToString());
        }
        #endregion

        /// <summary>
        /// 软件标题
        /// </summary>
        /// <returns></returns>
        public static string GetSoftTitle()
        {
            return ApplicationSetting.ReadAppSetting("SoftTitle", "");
        }

        #region 获取收据打印模版
        private static Dictionary<string, string> receiptMapping = null;

        public static Dictionary<string, string> GetTemplateMapping(TemplateUseAt useAt)
        {
            // Resolved relative to the working directory and read anew on each call.
            XDocument doc = XDocument.Load("./Data/templateMapping.xml");
            //获得根目录
            XElement xmlTree = doc.Element("template");
            // Single throws unless exactly one element's useAt attribute equals the enum name, for
            // example ReceiptBill.
            XElement x = xmlTree.Elements().Where(e => e.Attribute("useAt").Value == useAt.ToString()).Single();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (var one in x.Elements())
            {
                // A repeated key makes Add throw.
                dic.Add(one.Attribute("key").Value, one.Attribute("value").Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取收据模版映射
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> ReceiptMapping
        {
            get
            {
                // Loaded on first access and then kept for the life of the process, so later edits
                // to the file are not seen.
                if (receiptMapping == null)
                    receiptMapping = XmlHelper.GetTemplateMapping(TemplateUseAt.ReceiptBill);
                return receiptMapping;
            }
        }
        #endregion
    }
}
