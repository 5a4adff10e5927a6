// Stand-in for the DockPanelSuite theme package, which is not served: a DockPanel shows no
// content without a theme. This theme takes the factories of the library's own built-in default
// theme. Its known limit: pages show without tab strips.
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            var builtIn = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            foreach (var factory in typeof(DockPanelExtender).GetProperties())
                factory.SetValue(Extender, factory.GetValue(builtIn.Extender, null), null);
            Extender.AutoHideStripFactory = new AutoHideStripFactory(builtIn.Extender.AutoHideStripFactory);
        }

        /// <summary>
        /// The auto-hide strip spans the whole panel; it is kept behind the docked windows, which
        /// it would otherwise cover under Mono.
        /// </summary>
        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory builtIn;

            public AutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory builtIn)
            {
                this.builtIn = builtIn;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                var strip = builtIn.CreateAutoHideStrip(panel);
                strip.Layout += (s, e) => strip.SendToBack();
                return strip;
            }
        }
    }
}
