/*
 * Reads an XML print template into a page setup and a list of text items, then paints the items on
 * a Graphics. GetDrawPageFromXmlString reads the attributes of the root element and
 * GetDrawItemFromXmlString reads its text children, both from the same XML string. Draw asks each
 * item to paint itself.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Xml.Linq;

namespace GARNELIO.Winform.Helper
{
    /// <summary>
    /// 打印模板的页面设置：size in hundredths of an inch, margins, orientation.
    /// </summary>
    public class DrawPage
    {
        public Size Size { get; set; }
        public Margins Margins { get; set; }
        public bool Landscape { get; set; }
    }

    /// <summary>
    /// 打印模板中的一项，placed at X, Y in hundredths of an inch from the margins.
    /// </summary>
    public abstract class DrawItem
    {
        public float X { get; set; }
        public float Y { get; set; }

        public abstract void Draw(Graphics g);
    }

    public class DrawText : DrawItem
    {
        public string Text { get; set; }
        public float FontSize { get; set; }

        public override void Draw(Graphics g)
        {
            // The font is made and disposed for each string, its size in points.
            using (var font = new Font("宋体", FontSize))
                g.DrawString(Text, font, Brushes.Black, X, Y);
        }
    }

    /// <summary>
    /// Reads a print template:
    /// &lt;page width="" height="" left="" top="" right="" bottom="" landscape=""&gt;
    ///   &lt;text x="" y="" size=""&gt;text&lt;/text&gt; …
    /// &lt;/page&gt;
    /// </summary>
    public static class DrawHelper
    {
        public static DrawPage GetDrawPageFromXmlString(string xml)
        {
            var page = XElement.Parse(xml);
            return new DrawPage
            {
                Size = new Size((int)page.Attribute("width"), (int)page.Attribute("height")),
                Margins = new Margins((int)page.Attribute("left"), (int)page.Attribute("right"), (int)page.Attribute("top"), (int)page.Attribute("bottom")),
                Landscape = (bool?)page.Attribute("landscape") ?? false
            };
        }

        public static List<DrawItem> GetDrawItemFromXmlString(string xml)
        {
            // Only direct text children of the root are read; other elements are passed over.
            return XElement.Parse(xml).Elements("text").Select(t => (DrawItem)new DrawText
            {
                X = (float)t.Attribute("x"),
                Y = (float)t.Attribute("y"),
                FontSize = (float?)t.Attribute("size") ?? 10,
                Text = t.Value
            }).ToList();
        }

        public static void Draw(Graphics g, List<DrawItem> items)
        {
            // Items are drawn in template order, so a later one paints over an earlier one where
            // they overlap.
            foreach (var item in items)
                item.Draw(g);
        }
    }
}
