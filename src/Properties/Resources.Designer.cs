namespace TTR01U25.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("TTR01U25.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap binary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("binary", resourceCulture); }
        }

        internal static System.Drawing.Bitmap clock
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clock", resourceCulture); }
        }

        internal static System.Drawing.Bitmap disk
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("disk", resourceCulture); }
        }

        internal static System.Drawing.Bitmap down1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("down1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap down2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("down2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fldr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fldr", resourceCulture); }
        }

        internal static System.Drawing.Bitmap folder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap gear
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gear", resourceCulture); }
        }

        internal static System.Drawing.Bitmap info
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("info", resourceCulture); }
        }

        internal static System.Drawing.Bitmap info1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("info1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap minus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("minus", resourceCulture); }
        }

        internal static System.Drawing.Bitmap play
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("play", resourceCulture); }
        }

        internal static System.Drawing.Bitmap plus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plus", resourceCulture); }
        }

        internal static System.Drawing.Bitmap port
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("port", resourceCulture); }
        }

        internal static System.Drawing.Bitmap print
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("print", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sett
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sett", resourceCulture); }
        }

        internal static System.Drawing.Bitmap size
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("size", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
        }

        internal static System.Drawing.Bitmap table
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("table", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tclear
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tclear", resourceCulture); }
        }

        internal static System.Drawing.Bitmap texcel
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("texcel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap text
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tool
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tool", resourceCulture); }
        }

        internal static System.Drawing.Bitmap trash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("trash", resourceCulture); }
        }

        internal static System.Drawing.Bitmap txtw
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("txtw", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zavod
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zavod", resourceCulture); }
        }
    }
}
