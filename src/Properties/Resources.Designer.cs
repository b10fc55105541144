namespace ConfiguradorRP.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ConfiguradorRP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap greenBullet_small
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("greenBullet_small"); }
        }

        internal static global::System.Drawing.Bitmap grayBullet_small
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("grayBullet_small"); }
        }

        internal static global::System.Drawing.Bitmap hands
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("hands"); }
        }
    }
}
