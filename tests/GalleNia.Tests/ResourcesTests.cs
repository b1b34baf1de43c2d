using System;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;
using GalleNia.Properties;

namespace GalleNia.Tests
{
    /// <summary>
    /// Properties.Resources reads the embedded Resources.resx through its ResourceManager.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void EveryPropertyResolves()
        {
            int count = 0;
            foreach (PropertyInfo p in typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Culture is null until a caller sets it.
                if (p.Name == "Culture")
                    continue;
                Assert.True(p.GetValue(null, null) != null, p.Name + " is null");
                count++;
            }
            Assert.True(count > 1400);
        }

        [Fact]
        public void TextsFitTheirCallers()
        {
            // AboutBoxDlg: String.Format(AboutTitle, AssemblyTitle).
            Assert.Equal("About GalleNia", string.Format(Resources.AboutTitle, "GalleNia"));

            // ExportRunCtrl: Step2a + currentFrame + Step2b + nFrames.
            Assert.Matches(@"\w 5 \w+ 100$", Resources.ExportMovieStep2a + 5 + Resources.ExportMovieStep2b + 100);
            // PPImport: PPImportSlideNumber + (slideNum + 1) + " of " + count.
            Assert.Matches(@"\w 3 of 7$", Resources.PPImportSlideNumber + 3 + " of " + 7);
            // CubeAnimEffectEditor: CubeAnimEffectSettingsFace + "1:".
            Assert.Matches(@"\w 1:$", Resources.CubeAnimEffectSettingsFace + "1:");

            // MainForm puts "Professional" before the single "-" of the title.
            Assert.Equal(1, Resources.AppTitle.Split('-').Length - 1);

            // Every Filter* string is "Description|*.a;*.b", repeated.
            foreach (PropertyInfo p in typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (!p.Name.StartsWith("Filter"))
                    continue;
                string[] parts = ((string)p.GetValue(null, null)).Split('|');
                Assert.True(parts.Length % 2 == 0, p.Name);
                for (int i = 1; i < parts.Length; i += 2)
                    Assert.Matches(@"^\*\.\w+(;\*\.\w+)*$", parts[i]);
            }
        }

        [Fact]
        public void ImagesHaveTheSizesTheirCallersCut()
        {
            // BG_Particle and ImagePanel clone sixteen 32x32 cells out of the sheet.
            Assert.Equal(new Size(128, 128), Resources.particles_ds_preview.Size);
            // BannerSizeDlg: AddStrip of nine 64x64 frames.
            Assert.Equal(new Size(9 * 64, 64), Resources.banner_size.Size);
            // SplashScreen shows the picture in a 670x250 box.
            Assert.Equal(new Size(670, 250), Resources.splash.Size);
            // BackgroundList.CreateIcon draws a 78x58 picture inside a 1 px border.
            Assert.Equal(new Size(80, 60), Resources.Icon_border.Size);
        }
    }
}
