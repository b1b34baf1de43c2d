/*
 * Turns the current banner document into playable output. ExportNew works on a new SEFile built
 * from the document. It drops leading slides, sorts objects by slide and z-order, finds media
 * files with identical MD5 content and points their users at one shared name, then crops, rescales
 * and recompresses images and generates gradient and particle images. The result is serialized
 * into a Flash player template and/or an HTML5 canvas script, and a preview index.html is filled
 * in. The static _media table is reset at the start of every export. ComputeSize and ExportGIF run
 * that same export into a temporary swf and return its byte length.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.DataHandling.Objects;
using GalleNia.DataHandling;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// All members are static, so the checksum table and the quality factors are shared by every
    /// call in the process.
    /// </summary>
    internal class BannerExporter
    {
        #region Media Checksum Table
        /// <summary>
        /// One entry per media name: the lowercase hex MD5 of the file, and in _newName the media
        /// name of another entry with identical content that should be used instead (empty while
        /// the entry is unique or is itself the kept copy).
        /// </summary>
        private class TChecksum
        {
            public string _newName;
            public string _checksum;
        }
        /// <summary>
        /// Keyed by the player media name as returned by GetPlayerMediaList, not by full path;
        /// filled and consumed entirely inside one ExportNew call.
        /// </summary>
        static Dictionary<string, TChecksum> _media = new Dictionary<string, TChecksum>();
        #endregion

        /// <summary>
        /// Multiplies the target size of text images in OptimizeImages; at 1 only text images shown
        /// below scale 1 are resized, and the quality term drops out of the width and height
        /// products.
        /// </summary>
        static float _textQuality = 1;
        /// <summary>
        /// Same role for image objects: with 1, an 800 px wide image at scale 0.5 is resized to
        /// 800*0.5*1 = 400 px.
        /// </summary>
        static float _imageQuality = 1;

        #region Predicted flash size
        /// <summary>
        /// Predicts output size for the whole document, from the first slide, using the normal
        /// (non-GIF) Flash template.
        /// </summary>
        public static int ComputeSize(int pq, int tq)
        {
            return ComputeSize(pq, tq, 0, false);
        }

        /// <summary>
        /// Same as above but starts at startSlideIndex, which ExportNew uses to drop that many
        /// leading slides.
        /// </summary>
        public static int ComputeSize(int pq, int tq, int startSlideIndex)
        {
            return ComputeSize(pq, tq, startSlideIndex, false);
        }

        /// <summary>
        /// Runs a full Flash-only export of the editor's current document to tmp_banner.swf in the
        /// temp folder and returns the file length in bytes, truncated to int. The argument order
        /// is (pq, tq) here, but it is passed on as (tq, pq), matching ExportNew's parameters. The
        /// export also writes optimized images and index.html into the temp folder as side effects.
        /// </summary>
        public static int ComputeSize(int pq, int tq, int startSlideIndex, bool gif)
        {
            string tmp = GeneralTool.GetTmpPath();
            string filename = tmp + MainForm.Instance().TmpPath + "tmp_banner.swf";
            // html is false and code is empty, so only the swf plus the preview page are produced;
            // destination 0 only affects the preview page's help text.
            BannerExporter.ExportNew(filename, MainForm.Instance().getCurrentDoc(), tq, pq, true, false, "", 0, startSlideIndex, gif);
            FileInfo fi = new FileInfo(filename);
            return (int)fi.Length;
        }

        /// <summary>
        /// Exports the current document through the GIF player template at the given frame rate and
        /// returns the resulting swf size in bytes.
        /// </summary>
        public static int ExportGIF(float fps)
        {
            // The frame rate is set on a new SEFile instance rather than on the editor's document.
            // ExportNew reads FPS from the doc argument it receives, so this instance is what
            // carries the value into the swf.
            GalleNia.DataHandling.SEFile doc = new GalleNia.DataHandling.SEFile(MainForm.Instance().getCurrentDoc());
            doc.FPS = fps;
            string tmp = GeneralTool.GetTmpPath();
            string filename = tmp + MainForm.Instance().TmpPath + "tmp_banner.swf";
            // Quality 10 for both text and pictures: JPEGs are saved at quality 100 and
            // transparent images are kept unchanged (OptimizeImage only reduces palettes for q of
            // 7 or less). gif=true also keeps the last slide's duration untouched.
            ExportNew(filename, doc, 10, 10, true, false, "", 0, 0, true);
            FileInfo fi = new FileInfo(filename);
            return (int)fi.Length;
        }
        #endregion

        #region Sorting of objects and slides

        /// <summary>
        /// Comparison for List.Sort: ascending SlideID, then ascending ZOrder. For example, (slide
        /// 1, z 5) sorts before (slide 2, z 0). Equal pairs return 0, and since List.Sort is not
        /// stable their relative order is not preserved.
        /// </summary>
        static int orderSlideIdZOrder(SEObject x, SEObject y)
        {
            if (x.SlideID > y.SlideID) return +1;
            if (x.SlideID < y.SlideID) return -1;
            if (x.ZOrder > y.ZOrder) return +1;
            if (x.ZOrder < y.ZOrder) return -1;
            return 0;
        }

        #endregion

        /// <summary>
        /// Builds the export and returns the list of produced files: the swf (if flash), the js
        /// file and every media file it uses (if html), and finally the preview index.html. It
        /// returns null after showing an error dialog when anything throws. tq and pq are text and
        /// picture quality on a 1–10 scale; code is the embed markup placed in the preview page;
        /// destination 0 adds a warning to the page's help text.
        /// </summary>
        public static List<string> ExportNew(string filename, GalleNia.DataHandling.SEFile doc, int tq, int pq, bool flash, bool html, string code, int destination, int startSlideIndex, bool gif)
        {
            try
            {
                GalleNia.Tools.Log.WriteInFile("Export Banner [NEW] : " + filename);
                // This is the temp folder path; media names equal to it are skipped throughout,
                // just like empty names.
                string AppDir = GeneralTool.GetTmpPath();

                // From here on every change (slide removal, sorting, renamed media, scales) is
                // made on d. The Flash call further down still reads Width, Height, FPS and
                // BackgroundColor from doc. A startSlideIndex larger than the slide count makes
                // RemoveRange throw, which lands in the generic catch below. Only Slides are
                // trimmed; objects keep their SlideID.
                GalleNia.DataHandling.SEFile d = new GalleNia.DataHandling.SEFile(doc);

                //remove slides
                if (startSlideIndex > 0)
                    d.Slides.RemoveRange(0, startSlideIndex);

                //sort objects in ascending order according to slide and z order !
                GalleNia.Tools.Log.WriteInFile("sort slides");
                // The sort comes before the media passes, so checksum registration and the later
                // temp names in OptimizeImages ("p"+i, "x"+i) follow this sorted object index.
                d.Objects.Sort(orderSlideIdZOrder);

                //remove event listener to be able to clone
                GalleNia.Tools.Log.WriteInFile("remove listener");
                for (int i = 0; i < d.Objects.Count; ++i)
                {
                    d.Objects[i].SetListener(null);
                }
                //last slide show it forewer !
                if (!gif && !d.Loop)
                {
                    int c = d.Slides.Count;
                    // Only applies when the banner neither loops nor targets GIF; an empty slide
                    // list is left alone.
                    if (c > 0) d.Slides[c - 1].Duration = 86400000;
                }

                // The Flash writer below writes to d.Filename, so this must point at the requested
                // output path before UpdateFlash runs.
                d.Filename = filename;

                #region Remove all multiple instances of the same media
                GalleNia.Tools.Log.WriteInFile("Start Computing Checksums ");
                GalleNia.Tools.Log.Write("Start Computing Checksums ");
                // Cleared so that names and checksums from a previous export cannot redirect media
                // in this one.
                _media.Clear();

                //PASS THROUGH OBJECTS
                foreach (SEObject o in d.Objects)
                {
                    // The two lists are read in parallel by index i: fileNames gives the full path
                    // to hash, mediaList the name stored in the document. Both must have the same
                    // order and length.
                    List<string> fileNames = o.GetPlayerMediaPathList();
                    List<string> mediaList = o.GetPlayerMediaList();

                    //COMPUTE CHECKSUMS
                    int i = 0;
                    foreach (string s in mediaList)
                    {
                        // A name already in the table is not hashed again, so each distinct media
                        // name is read from disk once per export. A missing file makes the
                        // FileStream open throw and aborts the whole export through the catch.
                        if (s != "" && s != AppDir && !_media.ContainsKey(s))
                        {
                            TChecksum ck = new TChecksum();
                            ck._newName = "";
                            ck._checksum = GetMD5HashFromFile(fileNames[i]);
                            _media.Add(s, ck);
                            GalleNia.Tools.Log.Write("Object Checksum added " + s + " ck:" + ck._checksum);
                        }
                        ++i;
                    }
                    SEForms.Forms.SEApplication.DoEvents();
                }

                //PASS THROUGH BACKGROUNDS
                foreach (GalleNia.DataHandling.SEBackground o in d.Backgrounds)
                {
                    // Backgrounds go through the same registration as objects, so an image shared
                    // between a background and an object is also detected as a duplicate.
                    List<string> fileNames = o.GetPlayerMediaPathList();
                    List<string> mediaList = o.GetPlayerMediaList();

                    //COMPUTE CHECKSUMS
                    int i = 0;
                    foreach (string s in mediaList)
                    {
                        if (s != "" && s != AppDir && !_media.ContainsKey(s))
                        {
                            TChecksum ck = new TChecksum();
                            ck._newName = "";
                            ck._checksum = GetMD5HashFromFile(fileNames[i]);
                            _media.Add(s, ck);
                            GalleNia.Tools.Log.Write("BG Checksum added " + s + " ck:" + ck._checksum);
                        }
                        ++i;
                    }
                    SEForms.Forms.SEApplication.DoEvents();
                }

                //CHECK CHECKSUMS
                foreach (KeyValuePair<string, TChecksum> kvp in _media)
                {
                    foreach (KeyValuePair<string, TChecksum> others in _media)
                    {
                        // The first entry that the enumeration reaches in a group with equal
                        // checksums, and which has not itself been redirected, becomes the kept
                        // copy. For example, with A, B and C identical: on A, B and C get _newName
                        // = A; on B and C the check fails because their _newName is already set. A
                        // stays empty.
                        if (kvp.Key != others.Key && kvp.Value._checksum == others.Value._checksum && kvp.Value._newName == "")
                        {
                            // Only a field of the TChecksum object is changed, not the dictionary
                            // itself, so enumeration of _media continues normally.
                            others.Value._newName = kvp.Key;
                            GalleNia.Tools.Log.Write("More than one instance: " + kvp.Key);
                        }
                    }
                    SEForms.Forms.SEApplication.DoEvents();
                }

                //PASS THROUGH OBJECTS
                foreach (SEObject o in d.Objects)
                {
                    // Copied into a new list because Parameters, from which the media list is
                    // derived, is rewritten inside this loop.
                    List<string> mediaList = new List<string>(o.GetPlayerMediaList());

                    foreach (string s in mediaList)
                    {
                        // Uses the same filter as the registration pass minus the ContainsKey
                        // test, so every name reaching the _media[s] lookup was added there.
                        if (s != "" && s != AppDir)
                        {
                            GalleNia.Tools.Log.Write("Update Cloned Documents: " + s);
                            if (_media[s]._newName != "")
                            {
                                GalleNia.Tools.Log.Write("Update Cloned Documents (2): " + _media[s]._newName);
                                // String.Replace substitutes every occurrence of the old media
                                // name in the serialized parameter string with the kept name. Only
                                // one file per content then remains referenced.
                                o.Parameters = o.Parameters.Replace(s, _media[s]._newName);
                            }
                        }
                    }
                    SEForms.Forms.SEApplication.DoEvents();
                }

                //PASS THROUGH BACKGROUNDS
                foreach (GalleNia.DataHandling.SEBackground o in d.Backgrounds)
                {
                    // Same redirection for backgrounds; a copy of the list is taken for the same
                    // reason as above.
                    List<string> mediaList = new List<string>(o.GetPlayerMediaList());

                    foreach (string s in mediaList)
                    {
                        if (s != "" && s != AppDir)
                        {
                            GalleNia.Tools.Log.Write("Update Cloned BG: " + s);
                            if (_media[s]._newName != "")
                            {
                                GalleNia.Tools.Log.Write("Update Cloned BG (2): " + _media[s]._newName);
                                o.Parameters = o.Parameters.Replace(s, _media[s]._newName);
                            }
                        }
                    }
                    SEForms.Forms.SEApplication.DoEvents();
                }
                #endregion

                //optimize BG
                GalleNia.Tools.Log.WriteInFile("Optimize images");
                // Order matters. Backgrounds are cropped or resized to the banner size first. Then
                // object images are downscaled to their largest displayed size. Then everything is
                // recompressed with the quality settings. Gradient and particle images are created
                // afterwards, so they are not recompressed.
                OptimizeBackgroundImages(d);
                SEForms.Forms.SEApplication.DoEvents();

                //optimize images
                OptimizeImages(d);
                SEForms.Forms.SEApplication.DoEvents();

                //resize and decrease quality
                OptimizeImages2(d, tq, pq);
                SEForms.Forms.SEApplication.DoEvents();

                //create gradient images
                CreateBackgroundGradients(d);

                //create particle images
                CreateParticleImages(d);
                SEForms.Forms.SEApplication.DoEvents();

                List<string> lFiles = new List<string>();

                if (flash)
                {
                    GalleNia.Tools.Log.WriteInFile("Create Flash");
                    //SERIALIZE PLAYER FILE
                    string tmpFile = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.bef";
                    // The temp subfolder may not exist yet; CreateDirectory does nothing if it
                    // does.
                    Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
                    d.SaveTmpPlayer(tmpFile, false);
                    SEForms.Forms.SEApplication.DoEvents();

                    byte[] file = File.ReadAllBytes(tmpFile);

                    //UPDATE FLASH
                    GalleNia.Tools.Log.WriteInFile("Update Flash:" + GeneralTool.GetAppDir() + "//SelraFenFlashPlayer.swf");
                    GalleNia.Tools.Log.WriteInFile("Update Flash2:" + d.Filename);
                    // Template choice: the GIF player when gif is set; otherwise the AW player for
                    // click targets 5 or 6, or the standard player for any other value.
                    if (gif)
                    {
                        // Width, height, frame rate and background colour come from doc, the
                        // unmodified argument. This is why ExportGIF sets FPS on the instance it
                        // passes in.
                        SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayerGIF.swf", d.Filename, doc.Width, doc.Height, file, doc.FPS, doc.BackgroundColor.R, doc.BackgroundColor.G, doc.BackgroundColor.B);
                    }
                    else
                    {
                        if (d.ClickTarget == 5 || d.ClickTarget == 6)//AW TARGETS
                        {
                            SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayerAW.swf", d.Filename, doc.Width, doc.Height, file, doc.FPS, doc.BackgroundColor.R, doc.BackgroundColor.G, doc.BackgroundColor.B);
                        }
                        else //LAST TARGET
                        {
                            SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayer.swf", d.Filename, doc.Width, doc.Height, file, doc.FPS, doc.BackgroundColor.R, doc.BackgroundColor.G, doc.BackgroundColor.B);
                        }
                    }
                    // Added only after UpdateFlash succeeds; an exception skips it and returns
                    // null.
                    lFiles.Add(filename);
                }

                if (html)
                {
                    GalleNia.Tools.Log.WriteInFile("Create HTML");
                    string fn = filename;
                    // Replaces every ".swf" in the path, so "out/banner.swf" becomes
                    // "out/banner.js".
                    fn = fn.Replace(".swf", ".js");
                    // ExportHTML5 appends to the same list and returns it, so the swf entry, if
                    // any, stays first.
                    lFiles = ExportHTML5(d, fn, lFiles);
                }
                SEForms.Forms.SEApplication.DoEvents();

                //EXPORT HTML CODE
                string tpl = File.ReadAllText(GeneralTool.GetAppDir() + "//template.html");
                // Only target 5 gets the clickTag help text; target 6 uses the same AW player but
                // the generic description.
                bool clickTag = d.ClickTarget == 5;
                SEForms.Forms.SEApplication.DoEvents();

                string newcode = code;
                Random rand = new Random();
                // Random.Next is non-negative, giving for example "banner.swf?cachebuster=12345".
                // The ".js\">" pattern matches the script tag produced by CreateHTMLCode, whose
                // src attribute ends in .js followed by a quote and >.
                string cb = "?cachebuster=" + rand.Next().ToString();
                newcode = newcode.Replace(".swf", ".swf" + cb);
                newcode = newcode.Replace(".js\">", ".js" + cb + "\">");

                SEForms.Forms.SEApplication.DoEvents();

                // %BANNER% receives live markup so the banner renders on the page. newcode was
                // derived before code is escaped below, so the escaping does not reach it.
                tpl = tpl.Replace("%BANNER%", newcode);

                // Only < and > are turned into entities, so the same snippet appears as readable
                // text under %CODE%.
                code = code.Replace("<", "&lt;");
                code = code.Replace(">", "&gt;");

                tpl = tpl.Replace("%CODE%", code);

                string help = "";
                if (clickTag)
                {
                    help = Resources.BannerWizardHtmlTemplate_desc1 + " <b><u><font color=green>http://www.TARGET_URL.com</font></u></b> " + Resources.BannerWizardHtmlTemplate_desc2;
                }
                else
                {
                    help = Resources.BannerWizardHtmlTemplate_desc3;
                }
                // For destination 0 a bold warning is appended after the description.
                if (destination == 0) help += "<br/><br/><b>" + Resources.BannerWizardHtmlTemplate_desc_warning + "</b>";
                tpl = tpl.Replace("%DESC%", help);

                // The page goes into the temp subfolder, not next to filename.
                string tmpfile = AppDir + MainForm.Instance().TmpPath + "index.html";
                File.WriteAllText(tmpfile, tpl);
                lFiles.Add(tmpfile);

                return lFiles;
            }
            catch (UnauthorizedAccessException uae)
            {
                MainForm.Instance().DisplayError(Resources.SaveAccessDenied);
                GalleNia.Tools.Log.Write("BannerExporter::ExportNew - Exception Unauthorized Access Exception");
                GalleNia.Tools.Log.WriteInFile("BannerExporter::ExportNew - Exception Unauthorized Access Exception");
                GalleNia.Tools.Log.WriteInFile(uae.Message);
                GalleNia.Tools.Log.WriteInFile(uae.StackTrace.ToString());
                // Callers receive null. ComputeSize and ExportGIF do not look at the return value
                // and read the swf length directly.
                return null;
            }
            catch (Exception ex)
            {
                // Any other exception shows its raw message, is logged both ways, and also returns
                // null.
                MainForm.Instance().DisplayError(ex.Message);
                GalleNia.Tools.Log.Write("BannerExporter::ExportNew - Exception");
                GalleNia.Tools.Log.Write(ex.Message);
                GalleNia.Tools.Log.Write(ex.StackTrace.ToString());

                GalleNia.Tools.Log.WriteInFile("BannerExporter::Export");
                GalleNia.Tools.Log.WriteInFile(ex.Message);
                GalleNia.Tools.Log.WriteInFile(ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds the embed snippet for the preview and for the user to copy. Every URL starts with
        /// the %URL% placeholder, which this class leaves in place. For html, the canvas opens
        /// first and closes after any Flash markup, so with both formats the Flash objects become
        /// the canvas's fallback content. The canvas id and the script name both use name, which
        /// must match the base name of the exported js file.
        /// </summary>
        public static string CreateHTMLCode(string name, bool flash, bool html, bool clickTag, int w, int h, bool transparent)
        {
            string cpath = "%URL%";

            string code = "";

            if (html)
            {
                // The canvas id must equal the exported js base name, because ExportHTML5 replaces
                // "GameCanvas" in the player script with that base name.
                code += "<canvas id=\"" + name + "\" onclick=\"this.focus();\" oncontextmenu=\"return false;\" width=" + w + " height=" + h + " tabindex=1 style=\"outline: none\">\r\n";
            }

            if (flash)
            {
                // First of two object elements. The conditional-comment markers that follow let
                // Internet Explorer read only this one, while other browsers close it immediately
                // and read the data/type object below.
                code += "<object classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" width=\"" + w + "\" height=\"" + h + "\" id=\"" + name + "\">\r\n";
                code += "<param name=\"movie\" value=\"" + cpath + name + ".swf\" />\r\n";
                code += "<param name=\"quality\" value=\"high\" />\r\n";
                if (transparent) code += "<param name=\"wmode\" value=\"transparent\" />\r\n";
                code += "<param name=allowscriptaccess VALUE=\"always\">\r\n";
                // The clickTAG flash variable carries the TARGET_URL placeholder, which the help
                // text in ExportNew highlights for replacement.
                if (clickTag) code += "<param name=FlashVars VALUE=\"clickTAG=http://www.TARGET_URL.com\">\r\n";
                code += "<!--[if !IE]>-->\r\n";
                code += "</object>\r\n";

                // Second object for browsers other than Internet Explorer; it repeats the same
                // quality, wmode, script access and clickTAG parameters.
                code += "<object data=\"" + cpath + name + ".swf\" \r\n\ttype=\"application/x-shockwave-flash\" width=\"" + w + "\" height=\"" + h + "\">\r\n\r\n";
                if (clickTag) code += "\t<param name=FlashVars VALUE=\"clickTAG=http://www.TARGET_URL.com\">\r\n";
                code += "\t<param name=allowscriptaccess VALUE=\"always\">\r\n";
                code += "\t<param name=\"quality\" value=\"high\" />\r\n";
                if (transparent) code += "\t<param name=\"wmode\" value=\"transparent\" />\r\n";
                code += "<!--<![endif]-->\r\n";
                // The download link sits inside the object, so it shows only when the plugin
                // content does not load.
                code += "\t<a href=\"http://www.adobe.com/go/getflash\">\r\n";
                code += "\t\t<img src=\"http://www.adobe.com/images/shared/download_buttons/get_flash_player.gif\" alt=\"Get Adobe Flash player\"/>\r\n";
                code += "\t</a>\r\n";
                code += "</object>\r\n";
            }

            if (html)
            {
                code += "</canvas>\r\n";
                // The src ends in .js followed by a quote and >, which is the pattern ExportNew
                // extends with the cache buster.
                code += "<script type=\"text/javascript\" \r\n\tsrc=\"" + cpath + name + ".js\">\r\n\r\n\r\n</script>\r\n";
                if (clickTag)
                {
                    code += "<script type=\"text/javascript\">\r\n";
                    // Global function that opens the placeholder URL in a new window for the
                    // clickTag setup.
                    code += "\tfunction clickTag() {window.open('http://www.TARGET_URL.com');};\r\n";
                    code += "</script>\r\n";
                }
            }
            return code;
        }
        #region HTML5
        /// <summary>
        /// Fills the HTML5 player template with the serialized document and per-image metadata,
        /// writes it to filename, and extends lFiles with the js path, the full path of each
        /// optimized media file, and the stamp image. Backgrounds are listed before objects. A
        /// media name used by several owners is described and listed once per use.
        /// </summary>
        static List<string> ExportHTML5(GalleNia.DataHandling.SEFile f, string filename, List<string> lFiles)
        {
            lFiles.Add(filename); //Add temp filename

            string metadata = "";
            foreach (GalleNia.DataHandling.SEBackground back in f.Backgrounds)
            {
                // Uses the optimized media list, so names rewritten by the optimization passes are
                // the ones described and shipped.
                List<string> mediaList = back.GetPlayerOptimizedMediaList();
                foreach (string s in mediaList)
                {
                    if (s != "")
                    {
                        // createMeta loads each image from disk to read its size, so every listed
                        // file must exist and be readable.
                        metadata += createMeta(s);
                        lFiles.Add(GeneralTool.AddFullPath(s));
                    }
                }
            }
            foreach (SEObject o in f.Objects)
            {
                List<string> mediaList = o.GetPlayerOptimizedMediaList();
                foreach (string s in mediaList)
                {
                    if (s != "")
                    {
                        metadata += createMeta(s);
                        lFiles.Add(GeneralTool.AddFullPath(s));
                    }
                }
            }

            // The stamp image is always described and shipped, whatever the document contains.
            metadata += createMeta("\\data\\stamp.png");
            lFiles.Add(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "stamp.png");

            string pd = f.DumpToString();
            // Strips the temp-folder segment from paths in the dump. With a backslash as Slash,
            // "\tmp\pic_m.jpg" becomes "pic_m.jpg", so the player resolves media next to the js
            // file.
            pd = pd.Replace(GeneralTool.Slash + "tmp" + GeneralTool.Slash, "");

            string fdata = GeneralTool.GetAppDir() + "//SelraFenHtmlPlayer.js";
            string t = File.ReadAllText(fdata);

            // The template holds three markers: player data, metadata, and the canvas id
            // "GameCanvas". Each occurrence of each marker is replaced.
            t = t.Replace("@@@SE_PLAYERDATA@@@", pd);
            t = t.Replace("@@@SE_METADATA@@@", metadata);
            // "banner.js" gives "banner", tying the script to the canvas whose id CreateHTMLCode
            // set from the same name.
            t = t.Replace("GameCanvas", GeneralTool.GetFilename(filename).Replace(".js", ""));
            File.WriteAllText(filename, t);

            return lFiles;
        }
        /// <summary>
        /// Produces one metadata record: the bracketed GetFilename result, "type=image/" plus the
        /// last three characters of the name, then width and height. It ends in a literal backslash
        /// and n, not a newline. A 300×250 "…pic_m.jpg" yields
        /// "type=image/jpg;width=300;height=250;\n" after the bracketed name.
        /// </summary>
        static string createMeta(string fn)
        {
            // Names shorter than three characters would make the three-character Substring throw,
            // so they yield an empty record instead.
            if (fn == "" || fn.Length < 3) return "";
            string r = "";
            r += "[" + GeneralTool.GetFilename(fn) + "];";
            r += "type=image/";
            r += fn.Substring(fn.Length - 3);
            r += ";";
            // Separators are normalized to the platform Slash before the full path is built and
            // the image is loaded.
            fn = fn.Replace("\\", GeneralTool.Slash);
            Image img = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(fn));
            r += "width=" + img.Width + ";";
            r += "height=" + img.Height + ";\\n";
            return r;
        }
        #endregion

        #region CKSUM
        /// <summary>
        /// Hashes the file content with MD5 and returns 32 lowercase hex characters. It is used
        /// only to compare files for equal content. The file is opened read-only with read sharing,
        /// and a missing file throws.
        /// </summary>
        private static string GetMD5HashFromFile(string fileName)
        {
            FileStream file = new FileStream(fileName, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // "x2" writes two lowercase hex digits per byte, so byte 10 becomes "0a" and the
                // string length is always twice the hash length.
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        } 
        #endregion

        // The slideshow's BG_Basic backgrounds are type 0 as well, but hold 16 fields; only the
        // banner layout of BG_BannerBasic and addBlankSlide has 22.
        static bool HoldsBannerLayout(GalleNia.DataHandling.SEBackground bg)
        {
            // TypeID minus its last decimal digit gives the base: 23 becomes 20. The parameter
            // string, split on "<][>", must also give at least 23 pieces; shorter strings are
            // rejected before any positional parsing.
            return bg.TypeID - bg.TypeID % 10 == BG_BannerBasic.BASE_BACKGROUND_ID && bg.Parameters.Split(new string[] { "<][>" }, StringSplitOptions.None).Length > 22;
        }

        /// <summary>
        /// Writes tinted copies of the particle image for every colour needed. Banner backgrounds
        /// with a particle count above zero use their particle colour. Objects use their colour
        /// when a start or end effect ID is in 510–529 or an animation effect ID is in 30–39. For
        /// objects, the effect's custom colour wins, then a text-image object's text colour, then
        /// the effect's own colour. Each colour is rendered once per export.
        /// </summary>
        static void CreateParticleImages(GalleNia.DataHandling.SEFile f)
        {
            Image original = GeneralTool.LoadImageFromFile(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "particles.png");

            List<string> particleImages = new List<string>();
            foreach (GalleNia.DataHandling.SEBackground bg in f.Backgrounds)
            {
                if (!HoldsBannerLayout(bg)) continue;
                GalleNia.DataHandling.ParameterParser pp = new GalleNia.DataHandling.ParameterParser(bg.Parameters);

                // ParameterParser reads fields in order, so the first eleven fields must be
                // consumed with the right getters to reach the particle fields. The layout is
                // colour r, g, b, use-image flag, path, gradient flag, gradient r, g, b, gradient
                // mode, and image adjust mode; the particle count and colour follow.
                pp.GetInt();
                pp.GetInt();
                pp.GetInt();
                pp.GetBool();
                pp.GetPath();
                pp.GetBool();
                pp.GetInt();
                pp.GetInt();
                pp.GetInt();
                pp.GetInt();
                pp.GetInt();
                int cnt = pp.GetInt();
                int r = pp.GetInt();
                int g = pp.GetInt();
                int b = pp.GetInt();

                // Color.FromArgb throws for components outside 0–255; such an exception reaches
                // ExportNew's catch.
                Color c = Color.FromArgb(r, g, b);

                if (cnt > 0)
                {
                    particleImages = CreateParticleImage(c, original, particleImages, bg);

                }
            }
            // Object particle images are attached to the first background, so with no backgrounds
            // the object pass is skipped. Indexing an empty list would throw.
            if (f.Backgrounds.Count == 0)
            {
                return;
            }

            GalleNia.DataHandling.SEBackground firstBG = (GalleNia.DataHandling.SEBackground)f.Backgrounds[0];

            //Create Particle images
            foreach (SEObject o in f.Objects)
            {
                Color c = Color.White;

                if (o.StartEffectID >= 510 && o.StartEffectID < 530)
                {
                    if (o.StartEffect._customColor) c = o.StartEffect._color;
                    else if (o is SETextImageObject) c = (o as SETextImageObject).Color;
                    else c = o.StartEffect._color;

                    particleImages = CreateParticleImage(c, original, particleImages, firstBG);
                }

                if (o.EndEffectID >= 510 && o.EndEffectID < 530)
                {
                    if (o.EndEffect._customColor) c = o.EndEffect._color;
                    else if (o is SETextImageObject) c = (o as SETextImageObject).Color;
                    else c = o.EndEffect._color;

                    particleImages = CreateParticleImage(c, original, particleImages, firstBG);
                }

                if (o.AnimEffectID >= 30 && o.AnimEffectID < 40)
                {
                    if (o.AnimEffect._customColor)  c = o.AnimEffect._color;
                    else if (o is SETextImageObject) c = (o as SETextImageObject).Color;
                    else c = o.AnimEffect._color; 
                    
                    particleImages = CreateParticleImage(c, original, particleImages, firstBG);
                }
            }
        }

        /// <summary>
        /// Names the tinted image "p_" plus the decimal R, G and B concatenated without separators:
        /// (255,128,0) gives "p_2551280.png". A name already in particleImages returns early, with
        /// no file written and no media entry added. Otherwise it renders, saves, registers the
        /// file on b's media list, and records the name.
        /// </summary>
        static List<string> CreateParticleImage(Color c, Image p, List<string> particleImages, GalleNia.DataHandling.SEBackground b)
        {
            string fn = "p_";
            fn += c.R.ToString();
            fn += c.G.ToString();
            fn += c.B.ToString();
            fn += ".png";

            bool exists = false;
            foreach (string s in particleImages)
            {
                if (s == fn) exists = true;
            }

            if (exists) return particleImages;

            Bitmap nBitmap = new Bitmap(p.Width, p.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.ImageAttributes nAttributes = new System.Drawing.Imaging.ImageAttributes();

            // Dividing by 256 maps 255 to about 0.996, not 1.0.
            float r = c.R / 256f;
            float g = c.G / 256f;
            float bl = c.B / 256f;

            // Identity matrix with a translation row that adds (component/256 − 1) to each colour
            // channel, leaving alpha alone. A white source pixel becomes about the target colour:
            // 1 + 0.996 − 1 ≈ 0.996. Darker source pixels fall further and clamp at 0.
            System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(new float[][]{
                new float[]{1, 0, 0, 0, 0},
                new float[]{0, 1, 0, 0, 0},
                new float[]{0, 0, 1, 0, 0},
                new float[]{0, 0, 0, 1, 0},
                new float[]{r-1, g-1, bl-1, 0, 1}});

            nAttributes.SetColorMatrix(cm);

            Graphics bitmapGraphics = Graphics.FromImage(nBitmap);
            bitmapGraphics.DrawImage(p,
                        new Rectangle(0, 0, p.Width, p.Height),
                        0, 0,
                        p.Width, p.Height,
                        GraphicsUnit.Pixel,
                        nAttributes);
            bitmapGraphics.Dispose();
            // AddFullPath resolves the bare name; the bare name is what gets stored in the media
            // list.
            nBitmap.Save(GeneralTool.AddFullPath(fn));
            nBitmap.Dispose();

            b.AddToMediaList(fn);
            particleImages.Add(fn);

            return particleImages;
        }

        /// <summary>
        /// For each banner background with its gradient flag set, renders a gradient image named
        /// from both colours and the mode. Red to blue in mode 0 gives "g_25500002550.jpg". Only
        /// the first background that needs a given name gets it added to its media list; later
        /// backgrounds with the same values skip both creation and registration.
        /// </summary>
        static void CreateBackgroundGradients(GalleNia.DataHandling.SEFile f)
        {
            List<string> fileNames = new List<string>();

            foreach (GalleNia.DataHandling.SEBackground bg in f.Backgrounds)        
            {
                if (!HoldsBannerLayout(bg)) continue;
                GalleNia.DataHandling.ParameterParser pp = new GalleNia.DataHandling.ParameterParser(bg.Parameters);
                int r = pp.GetInt();
                int g = pp.GetInt();
                int b = pp.GetInt();
                // useImage and the path are read only to advance the sequential parser to the
                // gradient fields.
                bool useImage = pp.GetBool();
                pp.GetPath();
                bool gradient = pp.GetBool();
                int gr = pp.GetInt();
                int gg = pp.GetInt();
                int gb = pp.GetInt();
                int gmode = pp.GetInt();

                if (gradient)
                {
                    string fileNew = "g_";
                    fileNew += r.ToString();
                    fileNew += g.ToString();
                    fileNew += b.ToString();
                    fileNew += gr.ToString();
                    fileNew += gg.ToString();
                    fileNew += gb.ToString();
                    fileNew += gmode.ToString();
                    fileNew += ".jpg";

                    bool exists = false;
                    foreach (string s in fileNames)
                    {
                        if (s == fileNew) exists = true;
                    }

                    if (!exists)
                    {
                        CreateGradientImage(Color.FromArgb(r, g, b), Color.FromArgb(gr, gg, gb), gmode, fileNew);
                        bg.AddToMediaList(fileNew);
                        fileNames.Add(fileNew);
                    }
                }
            }
        }

        /// <summary>
        /// Renders a one-pixel-thick gradient strip. Modes 0 and 2 are 1×256 and vertical; modes 1
        /// and 3 are 256×1 and horizontal. Modes 2 and 3 run c1 to c2 and back to c1. Any other
        /// mode gets a 256×1 bitmap in which no pixel is written. The result is saved as JPEG at
        /// quality 80.
        /// </summary>
        static unsafe void CreateGradientImage(Color c1, Color c2, int mode, string filename)
        {
            Bitmap b;

            if (mode == 0 || mode == 2) b = new Bitmap(1, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            else b = new Bitmap(256, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            System.Drawing.Imaging.BitmapData bmpData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // A, B, C hold c1's red, green and blue; A2, B2, C2 hold c2's.
            uint A = (uint)(c1.R);
            uint B = (uint)(c1.G);
            uint C = (uint)(c1.B);
            uint A2 = (uint)(c2.R);
            uint B2 = (uint)(c2.G);
            uint C2 = (uint)(c2.B);

            // Indexing by Width instead of Stride works because 32-bit pixels need no row padding;
            // a 1-pixel-wide row is exactly one uint.
            uint* imgPtr = (uint*)(void*)bmpData.Scan0;
            if (mode == 0)
            {
                int i = 0;
                for (int j = 0; j < b.Height; j++)
                {
                    // ratio runs from 0 to 255/256, so the last row is close to c2 but not exact.
                    // From 0 to 255: row 128 gives 127, row 255 gives 254.
                    float ratio = j / (float)b.Height;
                    byte A3 = (byte)(A * (1 - ratio) + A2 * ratio);
                    byte B3 = (byte)(B * (1 - ratio) + B2 * ratio);
                    byte C3 = (byte)(C * (1 - ratio) + C2 * ratio);
                    // Packs the colour as 0x00RRGGBB; adding 0xFF000000 makes the pixel fully
                    // opaque in the ARGB layout.
                    uint D = (((uint)A3) << 16) + (((uint)B3) << 8) + C3;
                    imgPtr[i + j * b.Width] = 0xFF000000 + D;
                }
            }
            else if (mode == 1)
            {
                int i = 0;
                for (int j = 0; j < b.Width; j++)
                {
                    // Same interpolation along the width for the horizontal strip; i stays 0
                    // because there is only one row.
                    float ratio = j / (float)b.Width;
                    byte A3 = (byte)(A * (1 - ratio) + A2 * ratio);
                    byte B3 = (byte)(B * (1 - ratio) + B2 * ratio);
                    byte C3 = (byte)(C * (1 - ratio) + C2 * ratio);
                    uint D = (((uint)A3) << 16) + (((uint)B3) << 8) + C3;
                    imgPtr[j + i * b.Width] = 0xFF000000 + D;
                }
            }
            else if (mode == 2)
            {
                int i = 0;
                for (int j = 0; j < b.Height; j++)
                {
                    // ratio climbs to 1 at the middle row and mirrors back down: row 128 gives 1.0
                    // (pure c2), row 192 gives 1.5, folded to 0.5, and row 255 gives about 0.008.
                    float ratio = j * 2 / (float)b.Height;
                    if (ratio > 1.0) ratio = 2 - ratio;

                    byte A3 = (byte)(A * (1 - ratio) + A2 * ratio);
                    byte B3 = (byte)(B * (1 - ratio) + B2 * ratio);
                    byte C3 = (byte)(C * (1 - ratio) + C2 * ratio);
                    uint D = (((uint)A3) << 16) + (((uint)B3) << 8) + C3;
                    imgPtr[i + j * b.Width] = 0xFF000000 + D;
                }
            }
            else if (mode == 3)
            {
                int i = 0;
                for (int j = 0; j < b.Width; j++)
                {
                    // Horizontal version of the mirrored gradient, with the same fold at the
                    // middle column.
                    float ratio = j * 2 / (float)b.Width;
                    if (ratio > 1.0) ratio = 2 - ratio;
                    
                    byte A3 = (byte)(A * (1 - ratio) + A2 * ratio);
                    byte B3 = (byte)(B * (1 - ratio) + B2 * ratio);
                    byte C3 = (byte)(C * (1 - ratio) + C2 * ratio);
                    uint D = (((uint)A3) << 16) + (((uint)B3) << 8) + C3;
                    imgPtr[j + i * b.Width] = 0xFF000000 + D;
                }
            }
            b.UnlockBits(bmpData);
            // JPEG has no alpha channel, which costs nothing here since every written pixel is
            // opaque.
            GeneralTool.SaveJpg(b, GeneralTool.AddFullPath(filename), 80);

        }

        /// <summary>
        /// For banner backgrounds that use an image, replaces the image with a copy cropped or
        /// resized to the banner size according to the adjust field. The old path in Parameters is
        /// rewritten to the GetTmpFilename form of the new file. Backgrounds without the banner
        /// layout are left untouched.
        /// </summary>
        static void OptimizeBackgroundImages(GalleNia.DataHandling.SEFile f)
        {
            string AppDir = GeneralTool.GetTmpPath();
            
            //optimize backgrounds
            foreach (GalleNia.DataHandling.SEBackground bg in f.Backgrounds)
            {
                if (!HoldsBannerLayout(bg)) continue;
                GalleNia.DataHandling.ParameterParser pp = new GalleNia.DataHandling.ParameterParser(bg.Parameters);
                int r = pp.GetInt();
                int gr = pp.GetInt();
                int by = pp.GetInt();
                bool useImage = pp.GetBool();
                string filename = pp.GetPath(); //filename 
                bool gradient = pp.GetBool();
                int rr = pp.GetInt();
                int rg = pp.GetInt();
                int rb = pp.GetInt();
                int gmode = pp.GetInt();
                // The eleventh field selects the fit: 0 resizes to fit, and 1–9 crop around the
                // anchor named in CreateBackgroundImageForPlayer.
                int adjust = pp.GetInt();

                // Skips backgrounds with no image, a null or empty path, or a path equal to the
                // bare temp folder.
                if (useImage && filename != null && filename != "" && filename != AppDir)
                {
                    string nm = CreateBackgroundImageForPlayer(filename, adjust, f.Width, f.Height);
                    nm = GeneralTool.GetTmpFilename(nm);
                    bg.Parameters = bg.Parameters.Replace(filename, nm);
                }
            }
        }

        /// <summary>
        /// Returns the name of an image fitting w×h. Mode 0 resizes with ResizeImageEx when either
        /// side is too large. Modes 1–9 crop a w×h window at the anchor in the case label,
        /// shrinking the window on a side where the image is already smaller. An image that fits
        /// both ways returns its own name unchanged. A mode outside 0–9 returns an empty string.
        /// </summary>
        static string CreateBackgroundImageForPlayer(string filename, int mode, int w, int h)
        {
            string newImagePath = "";

            Image img = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(filename));

            switch (mode)
            {
                case 0://FILL
                    if (img.Width <= w && img.Height <= h)
                    {
                        newImagePath = filename;
                    }
                    else
                    {
                        string tmpPath3 = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi3 = GeneralTool.ResizeImageEx(GeneralTool.AddFullPath(filename), tmpPath3, w, h);
                        newImagePath = nimgi3.filename;
                    }
                    break;
                case 1://CROPED
                    if (img.Width > w || img.Height > h)
                    {
                        // Centred crop: a 600×400 image in a 300×250 banner gives cx=150, cy=75. A
                        // 200 px wide image gives cx=−50, reset to 0 with cw=200. Integer division
                        // drops the odd pixel on uneven differences.
                        int cx = (img.Width - w) / 2;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        int cy = (img.Height - h) / 2;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 2://TOP LEFT
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = 0;
                        int cw = w;
                        // Left-anchored crops start at x 0 and take min(w, image width).
                        if (img.Width < w) cw = img.Width;
                        int cy = 0;
                        int ch = h;
                        if (img.Height < h) ch = img.Height;
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 3://TOP CENTER
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = (img.Width - w) / 2;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        int cy = 0;
                        int ch = h;
                        if (img.Height < h) ch = img.Height;
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 4://TOP RIGHT
                    if (img.Width > w || img.Height > h)
                    {
                        // Right-anchored crops align the right edges: a 600 px image in a 300 px
                        // banner starts at cx=300.
                        int cx = img.Width - w;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        int cy = 0;
                        int ch = h;
                        if (img.Height < h) ch = img.Height;
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 5://CENTER RIGHT
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = img.Width - w;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        int cy = (img.Height - h) / 2;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 6://BOTTOM RIGHT
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = img.Width - w;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        // Bottom-anchored crops align the bottom edges in the same way, starting
                        // at image height minus h.
                        int cy = img.Height - h;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 7://BOTTOM CENTER
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = (img.Width - w) / 2;
                        int cw = w;
                        if (cx < 0)
                        {
                            cx = 0;
                            cw = img.Width;
                        }
                        int cy = img.Height - h;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 8://BOTTOM LEFT
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = 0;
                        int cw = w;
                        if (img.Width < w) cw = img.Width;
                        int cy = img.Height - h;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
                case 9://LEFT
                    if (img.Width > w || img.Height > h)
                    {
                        int cx = 0;
                        int cw = w;
                        if (img.Width < w) cw = img.Width;
                        int cy = (img.Height - h) / 2;
                        int ch = h;
                        if (cy < 0)
                        {
                            cy = 0;
                            ch = img.Height;
                        }
                        string tmpPath = GeneralTool.GetFilename(filename);
                        GeneralTool.TImageInfo nimgi = GeneralTool.CropImage(GeneralTool.AddFullPath(filename), tmpPath, cx, cy, cw, ch);
                        newImagePath = nimgi.filename;
                    }
                    else newImagePath = filename;
                    break;
            }
            
            // The crop and resize helpers receive file paths, so the loaded image is used here
            // only for its dimensions and is then released.
            img.Dispose();
            return newImagePath;
        }

        /// <summary>
        /// Downsamples image and text-image media to the largest size at which they are shown. For
        /// each media path, it collects every image object using the same path (the clones) and
        /// takes the largest Scale among them. It writes one resized copy to the temp folder,
        /// points all clones at it, and divides their Scale by the shrink factor so the displayed
        /// size stays the same. Example: an 800×600 image shared at scales 0.5 and 0.25 becomes
        /// 400×300, and the scales become 1.0 and 0.5.
        /// </summary>
        static void OptimizeImages(GalleNia.DataHandling.SEFile f)
        {
            string AppDir = GeneralTool.GetTmpPath();
            List<string> pic = new List<string>();

            //optimize bitmaps
            for (int i = 0; i < f.Objects.Count; ++i)
            {
                SEObject o = f.Objects[i];
                if (o is SEImageObject || o is SETextImageObject) //Image, Text+Image
                {
                    List<string> fns = o.GetMediaPathList();
                    foreach (string fn in fns)
                    {
                        pic.Add(fn);
                        if (!fn.ToLower().EndsWith("_t.png") && fn != AppDir)//dont scale tracking markers, nor an image with no file
                        {
                            float maxScale = o.Scale;
                            List<SEObject> clones = new List<SEObject>();
                            clones.Add(o);

                            for (int j = 0; j < f.Objects.Count; j++)//find out the maximal size of objects with linked image to image
                            {
                                SEObject o2 = f.Objects[j];
                                // Only SEImageObject instances are scanned as sharing partners; o
                                // itself is already in clones and is excluded by the ID test.
                                if (o2 is SEImageObject)
                                {
                                    List<string> fns2 = o2.GetMediaPathList();
                                    foreach (string fn2 in fns2)
                                    {
                                        if (fn2 == fn && o.ID != o2.ID)
                                        {
                                            if (o2.Scale > maxScale)
                                            {
                                                maxScale = o2.Scale;
                                            }
                                            clones.Add(o2);
                                        }
                                    }
                                }
                            }

                            float scaling = maxScale;
                            // Capped at 1, so images are never enlarged. With maxScale of 1 or
                            // more and quality 1, the branches below do nothing.
                            if (scaling > 1) scaling = 1;

                            if (o is SEImageObject)
                            {
                                SEImageObject oi = (SEImageObject)o;

                                if (maxScale < 1 || _imageQuality < 1)
                                {
                                    int w = (int)(oi.TotalWidth * scaling * _imageQuality);
                                    int h = (int)(oi.TotalHeight * scaling * _imageQuality);

                                    if (w == 0) w = 1;//vermeidung eines AUSNAHMEFEHLERS
                                    if (h == 0) h = 1;//vermeidung eines AUSNAHMEFEHLERS

                                    // Named after the sorted object index, with "p" for image
                                    // objects and "x" for text images, so two resized outputs in
                                    // one export never share a file name.
                                    string oldFName = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "p" + i + ".png";
                                    GeneralTool.Interpolate(fn, w, h, oldFName);
                                    int newW = w;
                                    int newH = h;

                                    foreach (SEObject ote in clones)
                                    {
                                        // Example: scale 0.25 with scaling 0.5 and quality 1
                                        // becomes 0.5, keeping the on-screen size while the file
                                        // is half as large.
                                        ote.Scale = ote.Scale / scaling / _imageQuality;
                                        List<string> mediaList = ote.GetMediaList();
                                        // Every media entry of the clone, except empty and
                                        // bare-temp names, is rewritten to the resized file.
                                        string newName = GeneralTool.GetTmpFilename(oldFName);
                                        foreach (string pfn in mediaList)
                                        {
                                            if (pfn != "" && pfn != AppDir && newName != "")
                                            {
                                                ote.Parameters = ote.Parameters.Replace(pfn, newName);
                                            }
                                        }
                                        if (ote is SEImageObject)
                                        {
                                            SEImageObject om = (SEImageObject)ote;
                                            // The stored pixel sizes must match the new file,
                                            // since Scale was just adjusted relative to them.
                                            om.TotalHeight = newH;
                                            om.TotalWidth = newW;
                                            om.RealHeight = newH;
                                            om.RealWidth = newW;
                                        }
                                    }
                                }
                            }//END IMAGE QUALITY
                            else
                            {
                                SETextImageObject ot = (SETextImageObject)o;
                                if (maxScale < 1 || _textQuality < 1)
                                {
                                    // Text images are sized from the in-memory rendered image
                                    // rather than stored dimensions, and no width or height fields
                                    // are updated afterwards.
                                    int w = (int)(ot.ImageInfo._image.Width * scaling * _textQuality);
                                    int h = (int)(ot.ImageInfo._image.Height * scaling * _textQuality);

                                    if (w == 0) w = 1;//vermeidung eines AUSNAHMEFEHLERS
                                    if (h == 0) h = 1;//vermeidung eines AUSNAHMEFEHLERS

                                    string oldFName = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "x" + i + ".png";
                                    GeneralTool.Interpolate(fn, w, h, oldFName);
                                    foreach (SEObject ote in clones)
                                    {
                                        ote.Scale = ote.Scale / scaling / _imageQuality;
                                        List<string> mediaList = ote.GetMediaList();
                                        string newName = GeneralTool.GetTmpFilename(oldFName);
                                        foreach (string pfn in mediaList)
                                        {
                                            if (pfn != "" && pfn != AppDir && newName != "")
                                            {
                                                ote.Parameters = ote.Parameters.Replace(pfn, newName);
                                            }
                                        }
                                    }

                                }//END TEXT QUALITY
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps a four-character extension for ext unless the name already ends with it: "pic.png"
        /// with "_m.jpg" gives "pic_m.jpg", while "pic_m.jpg" stays unchanged. Names shorter than
        /// four characters make Substring throw.
        /// </summary>
        static string AddExtension(string fn, string ext)
        {
            if (fn.EndsWith(ext))
            {
                return fn;
            }
            string rr = fn.Substring(0, fn.Length - 4) + ext;
            return rr;
        }

        /// <summary>
        /// Recompresses every background and image-object file at picture quality pq and every
        /// text-image file at text quality tq, using OptimizeImage. Background and image-object
        /// Parameters are rewritten to the new GetTmpFilename names. For text images, the short
        /// name goes into TmpImageName or TmpImageNameShadow instead. A file that fails is logged
        /// and left as it was, so the export carries on.
        /// </summary>
        static void OptimizeImages2(GalleNia.DataHandling.SEFile f, int tq, int pq)
        {
            //background images
            for (int i = 0; i < f.Backgrounds.Count; ++i)
            {
                GalleNia.DataHandling.SEBackground o = f.Backgrounds[i];

                List<string> fns = o.GetMediaPathList();
                List<string> fns2 = o.GetMediaList();
                int j = 0;
                foreach (string fn in fns)
                {
                    // fns2 holds the stored names matching fns by position; an empty stored name
                    // marks a slot with no file.
                    if (fns2[j] != "")
                    {
                        try
                        {
                            string oldFName = GeneralTool.GetTmpFilename(fn);
                            string newFName = OptimizeImage(fn, pq);
                            string newFName2 = GeneralTool.GetTmpFilename(newFName);
                            o.Parameters = o.Parameters.Replace(oldFName, newFName2);
                        }
                        catch (Exception exx)
                        {
                            GalleNia.Tools.Log.WriteInFile("Optimize Image 2 b ERROR");
                            GalleNia.Tools.Log.WriteInFile("fn:" + fn);
                            GalleNia.Tools.Log.WriteInFile(exx.Message);
                            GalleNia.Tools.Log.WriteInFile("STACKTRACE:");
                            GalleNia.Tools.Log.WriteInFile(exx.StackTrace);
                        }
                        ++j;
                    }
                }



            }

            //SEImageObject
            for (int i = 0; i < f.Objects.Count; ++i)
            {
                SEObject o = f.Objects[i];
                if (o is SEImageObject)
                {
                    List<string> fns = o.GetMediaPathList();
                    foreach (string fn in fns)
                    {
                        string oldFName = GeneralTool.GetTmpFilename(fn);
                        // A path reduced to just the tmp folder, in any of three separator
                        // spellings, means no image was chosen, so nothing is recompressed.
                        if (oldFName == "\\tmp\\" || oldFName == "\\\\tmp\\\\" || oldFName == "/tmp/")
                        {
                            //its no filename !
                        }
                        else
                        {
                            try
                            {
                                string newFName = OptimizeImage(fn, pq);

                                string newFName2 = GeneralTool.GetTmpFilename(newFName);
                                o.Parameters = o.Parameters.Replace(oldFName, newFName2);
                            }
                            catch (Exception exx)
                            {
                                GalleNia.Tools.Log.WriteInFile("Optimize Image 2 c ERROR");
                                GalleNia.Tools.Log.WriteInFile("fn:" + fn);
                                GalleNia.Tools.Log.WriteInFile(exx.Message);
                                GalleNia.Tools.Log.WriteInFile("STACKTRACE:");
                                GalleNia.Tools.Log.WriteInFile(exx.StackTrace);
                            }
                        }
                    }
                }

                //SETextImageObject              
                if (o is SETextImageObject)
                {
                    // The player media list of a text image can include a shadow image; names
                    // containing the "[JS]_sh" marker are stored as the shadow name, and all
                    // others as the main image name.
                    List<string> fns = o.GetPlayerMediaPathList();
                    foreach (string fn in fns)
                    {
                        try
                        {
                            string newFName = OptimizeImage(fn, tq);
                            string shortName = GeneralTool.GetFilename(newFName);
                            if (shortName.Contains("[JS]_sh"))
                                ((SETextImageObject)o).TmpImageNameShadow = shortName;
                            else
                                ((SETextImageObject)o).TmpImageName = shortName;
                        }
                        catch (Exception exx)
                        {
                            GalleNia.Tools.Log.WriteInFile("Optimize Image 2 d ERROR");
                            GalleNia.Tools.Log.WriteInFile("fn:" + fn);
                            GalleNia.Tools.Log.WriteInFile(exx.Message);
                            GalleNia.Tools.Log.WriteInFile("STACKTRACE:");
                            GalleNia.Tools.Log.WriteInFile(exx.StackTrace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recompresses one file according to q on a 1–10 scale and returns the path of the file to
        /// use. BMP and JPEG sources, and opaque images of any other type, become
        /// "&lt;name&gt;_m.jpg" at JPEG quality q*10, so q 8 gives 80. Transparent images are
        /// returned unchanged for q above 7; otherwise they become "&lt;name&gt;_m.gif" with a
        /// reduced palette (q 6 gives 192 colours, and values outside 1–7 keep 256).
        /// </summary>
        static string OptimizeImage(string fn, int q)
        {
            Bitmap b = (Bitmap)GeneralTool.LoadImageFromFile(fn);
            // Compares the last four characters in lower case, so ".JPG" and ".Bmp" match.
            string ext = fn.ToLower().Substring(fn.Length - 4);

            string resultPath = "";
            if (ext == ".bmp" || ext == ".jpg" || ext == "jpeg")
            {
                resultPath = AddExtension(fn, "_m.jpg");
                GeneralTool.SaveJpg(b, resultPath, q * 10);
            }
            else if (GifHelper.IsTransparent(b))
            {
                if (q > 7)
                {
                    resultPath = fn;
                }
                else
                {
                    int pcolors = 256;
                    switch (q)
                    {
                        case 7:
                            pcolors = 255;
                            break;
                        case 6:
                            pcolors = 192;
                            break;
                        case 5:
                            pcolors = 128;
                            break;
                        case 4:
                            pcolors = 92;
                            break;
                        case 3:
                            pcolors = 64;
                            break;
                        case 2:
                            pcolors = 24;
                            break;
                        case 1:
                            pcolors = 16;
                            break;
                    }
                    resultPath = AddExtension(fn, "_m.gif");
                    GifHelper.SaveGif(b, resultPath, pcolors);
                }
            }
            else
            {
                resultPath = AddExtension(fn, "_m.jpg");
                GeneralTool.SaveJpg(b, resultPath, q * 10);
            }
            // The bitmap is released in every branch, including the one that returns the original
            // path.
            b.Dispose();
            return resultPath;
        }
    }
}
