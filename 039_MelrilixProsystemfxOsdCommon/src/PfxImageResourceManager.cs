/*
 * Serves embedded images from the assembly's ImageResources resource as PNG streams. Instance
 * lazily creates the single object together with the static ResourceManager; since the constructor
 * is private, GetImage is only reachable through Instance, so the manager exists before
 * GetResourceStream uses it. GetImage maps a lookup code to a resource name.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Melrilix.Prosystemfx.Osd.Common
{
    public class PfxImageResourceManager
    {
        private static PfxImageResourceManager imageResourceManager;
        private static ResourceManager commonImageResourceManager;

        private PfxImageResourceManager()
        {

        }

        public static PfxImageResourceManager Instance()
        {
            if (imageResourceManager == null)
            {
                commonImageResourceManager = new ResourceManager("Melrilix.Prosystemfx.Osd.Common.Resource.ImageResources", Assembly.GetExecutingAssembly());

                imageResourceManager = new PfxImageResourceManager();
            }

            return imageResourceManager;
        }
        public Stream GetImage(string lookupCode)
        {
            // The code is lowercased first, so "IMAGE_MELRILIX_BAR" also finds "bar"; a null code
            // throws here.
            switch (lookupCode.ToLower())
            {
                case "image_melrilix_logo":
                    return GetResourceStream("MELRILIX_MainImage");
                case "image_melrilix_bar":
                    return GetResourceStream("bar");
                case "image_melrilix_welcome":
                    return GetResourceStream("WK_MELRILIX_Pfx");
                case "imagebackground":
                    return GetResourceStream("WK_MELRILIX_Background");
                case "image_melrilix_fam_welcome":
                    return GetResourceStream("WK_MELRILIX_FAM");
            }

            // Codes outside the five cases give null rather than an exception.
            return null;
        }

        private static Stream GetResourceStream(string resourceNameArg)
        {
            Stream streamImage = null;
            using (System.Drawing.Bitmap imageLogo = (System.Drawing.Bitmap)commonImageResourceManager.GetObject(resourceNameArg))
            {
                streamImage = new MemoryStream();
                imageLogo.Save(streamImage, ImageFormat.Png);
                // Rewinds so the caller reads from the first byte; the bitmap is disposed, but the
                // stream is returned open and belongs to the caller.
                streamImage.Position = 0;
            }
            return streamImage;
        }
    }
}
