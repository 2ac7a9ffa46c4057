namespace TextMasterSplitAndJoin.Properties
{
    /// <summary>
    /// A strongly-typed resource class for the images in Resources.resx; every image is the blank
    /// placeholder in Resources/blank.png.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("TextMasterSplitAndJoin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap quit_24_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("quit_24_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap conf_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("conf_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap phone_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("phone_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap help_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap lock_remove_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lock_remove_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap shoppingcart_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("shoppingcart_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap redjoin1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("redjoin1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap redsplit1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("redsplit1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ok_cancel_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok_cancel_16_hot", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ok_config_16_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok_config_16_hot", resourceCulture); }
        }
    }
}
