/*
 * Builds a terminal skin package by rendering WPF controls to bitmaps and putting them, with
 * scripts and a phonebook tree, into one XML document that BinaryXmlExportService turns into
 * bytes. Skin creates controls by type name from the entry assembly and keeps one pooled instance
 * per type name for the phonebook node images. GenerateDdaFile is the main path: it walks the
 * phonebook tree for node images, renders character, advertisement, shortcut and screen images,
 * then writes scripts and the tree. The tree refers to images by the same GenerateId-plus-suffix
 * names that SaveImage stores. GetUserPosition reserves free phonebook slots in
 * model.DdaPhonebook, which GenerateDdaFile clears at the start of each export.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.Models;
using System.Windows;
using System.Windows.Media.Imaging;
using HeliosLibrary.Phonebook.ViewModels;
using System.Windows.Media;
using System.Reflection;
using HeliosLibrary.TemplateResources;

namespace HeliosLibrary.Services
{
    /// <summary>
    /// Its state is the namespace prefix, the map from screen type to script name, and the control
    /// pool. Pooled controls are reused across calls, so a Skin is meant to be used from the thread
    /// that owns those WPF controls.
    /// </summary>
    public sealed class Skin
    {
        private const String DdaColorsTemplatePath = "dda_colors_template.xml";
        private const String DdaRectsTemplatePath = "dda_rects_template.xml";
        private const String DdaScriptsTemplatePath = "dda_scripts_template.xml";
        /// <summary>
        /// These suffixes are used in two places: as the control Tag in SaveImage, which names the
        /// stored bitmap, and as attribute names or values in GetTree and CreateShortcutsKey. Both
        /// sides must use the same constants, or tree entries will point at bitmap ids that do not
        /// exist.
        /// </summary>
        private const String GroupImageSuffix = "group";
        private const String GroupLabelImageSuffix = "label";
        private const String SelectedGroupImageSuffix = "selgroup";
        private const String SelectedUserImageSuffix = "seluser";
        private const String UserImageSuffix = "user";
        /// <summary>
        /// Each key is a fully qualified control type name. Its value is both the bitmap id and the
        /// id of the template script that draws that bitmap.
        /// </summary>
        private Dictionary<String, String> _ControlScriptNames = new Dictionary<String, String>();
        private Dictionary<String, Object> _DesignerFields = new Dictionary<String, Object>();
        private String _ControlsNamespace;
        /// <summary>
        /// Holds one control per type name. GetPooledControl resets DataContext and Tag on every
        /// reuse, so a pooled control reflects only the most recent node it was given.
        /// </summary>
        private Dictionary<String, Control> _PooledControls = new Dictionary<String, Control>();

        internal Skin(String controlsNamespace)
        {
            // The trailing dot lets every type name be built by simple concatenation. For example,
            // a namespace "X.Controls" and the name "Help" give "X.Controls.Help".
            _ControlsNamespace = controlsNamespace + '.';
            _ControlScriptNames.Add(_ControlsNamespace + "CallConnected", "call_conn");
            _ControlScriptNames.Add(_ControlsNamespace + "CallFailure", "call_failure");
            _ControlScriptNames.Add(_ControlsNamespace + "CallHangup", "call_hangup");
            _ControlScriptNames.Add(_ControlsNamespace + "CallIncomming", "call_iringing");
            _ControlScriptNames.Add(_ControlsNamespace + "CallNoresponse", "call_noresp");
            _ControlScriptNames.Add(_ControlsNamespace + "CallRinging", "call_oringing");
            _ControlScriptNames.Add(_ControlsNamespace + "CallSetup", "call_setup");
            _ControlScriptNames.Add(_ControlsNamespace + "DialBackground", "dial");
            _ControlScriptNames.Add(_ControlsNamespace + "FlatDialBackground", "flatdial");
            _ControlScriptNames.Add(_ControlsNamespace + "Help", "help");
            _ControlScriptNames.Add(_ControlsNamespace + "LockOpened", "lock_open");
            _ControlScriptNames.Add(_ControlsNamespace + "PbookBackground", "pbook");
            _ControlScriptNames.Add(_ControlsNamespace + "PbookSearch", "pbook_search");
            _ControlScriptNames.Add(_ControlsNamespace + "PbookSubset", "pbook_subset");
        }

        /// <summary>
        /// Each PathTo property returns a fully qualified type name under the controls namespace.
        /// SaveImage passes these names to GetPooledControl.
        /// </summary>
        public String PathToGroupDesignControl
        {
            get
            {
                return _ControlsNamespace + "GroupDesign";
            }
        }

        public String PathToGroupDesignPropertiesControl
        {
            get
            {
                return _ControlsNamespace + "GroupDesignProperties";
            }
        }

        public String PathToGroupLabelDesignControl
        {
            get
            {
                return _ControlsNamespace + "GroupLabelDesign";
            }
        }

        public String PathToGroupLabelDesignPropertiesControl
        {
            get
            {
                return _ControlsNamespace + "GroupLabelDesignProperties";
            }
        }

        public String PathToRootDesignPropertiesControl
        {
            get
            {
                return _ControlsNamespace + "RootDesignProperties";
            }
        }

        public String PathToSelectedGroupDesignControl
        {
            get
            {
                return _ControlsNamespace + "SelectedGroupDesign";
            }
        }

        public String PathToSelectedUserDesignControl
        {
            get
            {
                return _ControlsNamespace + "SelectedUserDesign";
            }
        }

        public String PathToThemeDesignerControl
        {
            get
            {
                return _ControlsNamespace + "ThemeDesigner";
            }
        }

        public String PathToUserDesignControl
        {
            get
            {
                return _ControlsNamespace + "UserDesign";
            }
        }

        public String PathToUserDesignPropertiesControl
        {
            get
            {
                return _ControlsNamespace + "UsertDesignProperties";
            }
        }

        public Dictionary<String, Object> DesignerFields
        {
            get
            {
                // Returns the same dictionary instance each time, so changes made by callers are
                // shared.
                return _DesignerFields;
            }
        }

        public void RenderImages(TerminalModel model)
        {
            // Writes the packed skin to "test.dda" in the current working directory. It then
            // writes PNG previews of the first top-level phonebook node and its subtree.
            File.WriteAllBytes("test.dda", this.GenerateDdaFile(model));
            this.RenderImages((TreeNodeBase)model.PhonebookRoot.Childs.ElementAt(0));
        }

        /// <summary>
        /// Produces the packed skin. The output root contains description, rects, colors, bitmaps,
        /// scripts and tree, in that order. Every bitmap is collected in one name-to-bytes
        /// dictionary before any bitmap element is written, so every image name must be unique or
        /// Dictionary.Add throws.
        /// </summary>
        public byte[] GenerateDdaFile(TerminalModel model)
        {
            //prepare service fields
            Boolean leftTopWasSelected = model.ElectronicTags.LeftTop.IsSelected, rightTopWasSelected = model.ElectronicTags.RightTop.IsSelected,
                leftBottomWasSelected = model.ElectronicTags.LeftBottom.IsSelected, rightBottomWasSelected = model.ElectronicTags.RightBottom.IsSelected;
            // The four tag selections are saved above, cleared here for rendering, and restored
            // just before the export at the end.
            model.ElectronicTags.LeftTop.IsSelected = false;
            model.ElectronicTags.RightTop.IsSelected = false;
            model.ElectronicTags.LeftBottom.IsSelected = false;
            model.ElectronicTags.RightBottom.IsSelected = false;

            // Clearing the dictionary drops slot reservations from any earlier export, so
            // GetUserPosition starts again from the licence limit.
            model.DdaPhonebook.Clear();

            //prepare source data
            TreeNodeBase root = model.PhonebookRoot.Childs.ElementAt(0);

            //create bin
            XElement bin = new XElement(XName.Get("bin")); //root of the xml file

            //create description
            XElement description = new XElement(XName.Get("description"), "Created using IP Helios application");
            // The rects and colors sections are copied unchanged from embedded templates. Only
            // scripts are modified further on.
            bin.Add(description);

            //create rects
            XElement rects = XElement.Parse(DdaTemplateResource.DdaRectsTemplate); //we can reuse the static part of the file
            bin.Add(rects);

            //create colors
            XElement colors = XElement.Parse(DdaTemplateResource.DdaColorsTemplate); //we can reuse the static part of the file
            bin.Add(colors);

            //create scripts
            XElement scripts = XElement.Parse(DdaTemplateResource.DdaScriptsTemplate);

            Dictionary<String, Byte[]> namedImages = new Dictionary<String, Byte[]>();
            // Renders the normal, selected and label images for every node in the tree, including
            // the root. Each image is keyed by GenerateId plus its suffix.
            GetImages(root, namedImages);

            // One CharacterSmall control is created here and reused for every small glyph.
            // CreateCharImage swaps only its DataContext.
            XElement bitmaps = new XElement(XName.Get("bitmaps"));

            //Small char object generation
            Control charSmallInst = CreateControlInstance(_ControlsNamespace + "CharacterSmall", null, null);
            //space
            CreateCharImage(model, namedImages, charSmallInst, "char_small_20", " ");

            //digits
            for (Byte ch = 0x1e; ch <= 0x27; ch++)
                CreateCharImage(model, namedImages, charSmallInst, "char_small_" + ch, (ch - 30).ToString());

            //letters
            for (Byte ch = (Byte)'A'; ch <= 'Z'; ch++)
                CreateCharImage(model, namedImages, charSmallInst, "char_small_" + BitConverter.ToString(new Byte[] { ch }), ((Char)ch).ToString());

            //Big char object generation
            Control charDialInst = CreateControlInstance(_ControlsNamespace + "CharacterDial", null, null);

            //digits
            for (Byte ch = 0x1e; ch <= 0x27; ch++)
                CreateCharImage(model, namedImages, charDialInst, "char_dial_" + ch, (ch - 30).ToString());


            //Add the advertisements
            XElement oldTemplateAdvertDeclaration;
            // With no advertisements, the template's "advert" script is removed entirely.
            // Otherwise it is kept and given a jump to the first advert script further on.
            if (model.Advertisements.Count == 0)
            {
                oldTemplateAdvertDeclaration = scripts.Elements().FirstOrDefault(x => x.Attribute(XName.Get("id")).Value == "advert"); //Find the old declaration
                oldTemplateAdvertDeclaration.Remove();
            }
            for (Int32 a = 0; a < model.Advertisements.Count; a++)
            {
                // Each advertisement is stored as raw bytes under "ad_<index>" without rendering.
                // The loop then creates a script named "adscript_<index>" that draws the bitmap at
                // 0,0 and jumps to the next script after a delay of 3000. The last script wraps
                // back to 0, so three adverts loop 0, 1, 2, 0.
                namedImages.Add("ad_" + a, model.Advertisements[a].ImageBytes);

                XElement advertCore = new XElement(XName.Get("script"));
                advertCore.SetAttributeValue(XName.Get("id"), "adscript_" + a);

                XElement drawAdvertImage = new XElement(XName.Get("drawbitmap"));
                drawAdvertImage.SetAttributeValue("left", "0");
                drawAdvertImage.SetAttributeValue("top", "0");
                drawAdvertImage.SetAttributeValue("bitmap", "ad_" + a);
                advertCore.Add(drawAdvertImage);

                XElement jumpToNextAdvert = new XElement(XName.Get("jump"));
                var nextAdvert = a == model.Advertisements.Count - 1 ? 0 : a + 1;
                jumpToNextAdvert.SetAttributeValue("target", "adscript_" + nextAdvert);
                jumpToNextAdvert.SetAttributeValue("delay", "3000");
                advertCore.Add(jumpToNextAdvert);

                scripts.Add(advertCore);
            }
            if (model.Advertisements.Count > 0)
            {
                XElement jumpToAdvert = new XElement(XName.Get("jump"));
                // A delay of 0 makes the template "advert" script enter the advert loop at
                // adscript_0 straight away.
                jumpToAdvert.SetAttributeValue("target", "adscript_" + 0);
                jumpToAdvert.SetAttributeValue("delay", "0");
                this.AddToScript(scripts, "advert", jumpToAdvert);
            }


            //Generate shortcuts
            Control shortcutsDesignInstance = CreateControlInstance(_ControlsNamespace + "ElectronicTagsDesign", model, null);
            // The ElectronicTagsDesign control gets the whole model as its DataContext. Its image
            // is added to the template "shortcuts" script.
            SaveImage(true, shortcutsDesignInstance, "shortcuts", namedImages);

            XElement drawShortcutImage = new XElement(XName.Get("drawbitmap"));
            drawShortcutImage.SetAttributeValue("left", "0");
            drawShortcutImage.SetAttributeValue("top", "0");
            drawShortcutImage.SetAttributeValue("bitmap", "shortcuts");
            AddToScript(scripts, "shortcuts", drawShortcutImage);

            // These are the only key numbers CreateShortcutsKey accepts; any other value throws. A
            // key whose tag has no user produces no remap element.
            var keys = new Int32[] { 1, 2, 4, 5 };
            foreach (var key in keys)
            {
                XElement keyRemap = CreateShortcutsKey(model, key);
                if (keyRemap != null)
                    AddToScript(scripts, "shortcuts", keyRemap);
            }


            //Generate additional images
            foreach (var item in _ControlScriptNames)
            {
                // Each screen control is rendered with the theme as its DataContext. Its bitmap is
                // drawn by the template script that has the same name.
                Control screenControl = CreateControlInstance(item.Key, model.Theme, null);
                SaveImage(true, screenControl, item.Value, namedImages);

                var drawInsertedImage = new XElement(XName.Get("drawbitmap"));
                drawInsertedImage.SetAttributeValue("left", "0");
                drawInsertedImage.SetAttributeValue("top", "0");
                drawInsertedImage.SetAttributeValue("bitmap", item.Value);
                this.AddToScript(scripts, item.Value, drawInsertedImage);
            }

            //Render images
            foreach (var item in namedImages)
            {
                XElement bitmap = new XElement(XName.Get("bitmap"));
                bitmap.SetAttributeValue("id", item.Key);
                // A bitmap value is the conversion flag followed by Base64, for example flag +
                // "Qk0...". Export later swaps the text for binary.
                bitmap.Value = BinaryXmlExportService.BinaryContentsConversionFlag + Convert.ToBase64String(item.Value);//Post processing will take all base64 string from model and replace it with binary content.
                bitmaps.Add(bitmap);
            }
            bin.Add(bitmaps);

            //Insert the scripts
            bin.Add(scripts);

            //Phonebook tree
            XElement phonebook = this.GetTree(model, root);
            // GetTree runs after the images and shortcuts. It reuses slots that GetUserPosition
            // reserved earlier in this export, so users on shortcut tags keep the same position in
            // the tree.
            bin.Add(phonebook);

            //Restore the fields
            model.ElectronicTags.LeftTop.IsSelected = leftTopWasSelected;
            model.ElectronicTags.RightTop.IsSelected = rightTopWasSelected;
            model.ElectronicTags.LeftBottom.IsSelected = leftBottomWasSelected;
            model.ElectronicTags.RightBottom.IsSelected = rightBottomWasSelected;

            // The second argument is passed straight to BinaryXmlExportService.Export.
            return BinaryXmlExportService.Export(bin, true);
        }

        /// <summary>
        /// Appends toAdd to every direct child of scripts whose id matches scriptName. Every child
        /// must have an id attribute, or reading Value throws NullReferenceException. If more than
        /// one child matches, the same XElement is added to each; XLinq copies an element that
        /// already has a parent.
        /// </summary>
        private void AddToScript(XElement scripts, String scriptName, XElement toAdd)
        {
            foreach (XElement element in scripts.Elements())
                if (element.Attribute(XName.Get("id")).Value == scriptName)
                    element.Add(toAdd);
        }

        private Control CreateControlInstance(String typeName, Object dataContext, String tag)
        {
            // The type is created by name from the program's own assembly and must derive from
            // Control, or the cast fails.
            Control control = (Control)System.Activator.CreateInstance(System.Reflection.Assembly.GetEntryAssembly().GetName().Name, typeName).Unwrap();
            // DataContext and Tag are set after construction. Any binding or logic in the
            // control's constructor runs while both are still unset.
            control.DataContext = dataContext;
            control.Tag = tag;

            return control;
        }

        private void CreateCharImage(TerminalModel model, Dictionary<String, Byte[]> namedImages, Control control, String name, String character)
        {
            // A new CharacterDesignModel is assigned for each glyph, carrying the current theme
            // properties. The image is rendered immediately afterwards, so reusing one control for
            // all glyphs is fine.
            control.DataContext = new HeliosLibrary.Phonebook.Models.CharacterDesignModel() { Character = character, ThemeProperties = model.Theme.ThemeProperties };
            SaveImage(true, control, name, namedImages);
        }

        /// <summary>
        /// Maps a key number to a tag position: 1 is LeftTop, 2 LeftBottom, 4 RightBottom, 5
        /// RightTop. It returns a remap element whose "user" attribute holds the zero-based
        /// phonebook slot. If GetUserPosition finds no free slot, the attribute is left unset.
        /// </summary>
        private XElement CreateShortcutsKey(TerminalModel model, Int32 key)
        {
            XElement remapKeyDeclaration = new XElement(XName.Get("remap"));
            remapKeyDeclaration.SetAttributeValue("key", key.ToString());
            UserModel user = null;
            switch (key)
            {
                case 1:
                    user = model.ElectronicTags.LeftTop.User;
                    break;
                case 2:
                    user = model.ElectronicTags.LeftBottom.User;
                    break;
                case 4:
                    user = model.ElectronicTags.RightBottom.User;
                    break;
                case 5:
                    user = model.ElectronicTags.RightTop.User;
                    break;
                default:
                    throw new InvalidOperationException("Invalid key for shortcuts: " + key);
            }
            if (user == null)
                return null;

            remapKeyDeclaration.SetAttributeValue(UserImageSuffix, this.GetUserPosition(model, user));
            return remapKeyDeclaration;
        }

        private String GetFullPath(String localFile)
        {
            // CodeBase is a URI string. The result keeps only what follows the first backslash of
            // its directory part, and then appends the file name.
            String assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
            return assemblyPath.Substring(assemblyPath.IndexOf('\\') + 1) + "\\" + localFile;
        }

        private void GetImages(TreeNodeBase node, Dictionary<String, Byte[]> namedImages)
        {
            this.SaveImage(node, true, namedImages);
            // User nodes are leaves. Recursion stops there, and all other nodes have their
            // children visited depth-first.
            if (!(node is PhonebookUserModel))
                foreach (TreeNodeBase child in node.Childs)
                    GetImages(child, namedImages);
        }

        /// <summary>
        /// Returns the pooled control for a type name, creating and caching it on first use.
        /// Callers must render it before asking for the same type again, because the next request
        /// overwrites its DataContext and Tag.
        /// </summary>
        private Control GetPooledControl(String name, Object dataContext, String tag)
        {
            Control result = null;
            if (_PooledControls.TryGetValue(name, out result))
            {
                result.DataContext = dataContext;
                result.Tag = tag;
            }
            else
            {
                result = this.CreateControlInstance(name, dataContext, tag);
                _PooledControls.Add(name, result);
            }
            return result;
        }

        /// <summary>
        /// Builds one tree element per node. A user node gets its slot, normal and selected bitmap
        /// ids, and a search string. A user with no slot returns null, and its parent leaves it
        /// out. A non-user node is marked as a group with a label bitmap.
        /// </summary>
        private XElement GetTree(TerminalModel model, TreeNodeBase node)
        {
            XElement tree = new XElement(XName.Get("tree"));
            if (node is PhonebookUserModel)
            {
                PhonebookUserModel userNode = (PhonebookUserModel)node;

                Int32? userPosition = this.GetUserPosition(model, userNode.User);
                if (!userPosition.HasValue)
                    return null;

                tree.SetAttributeValue(XName.Get(UserImageSuffix), this.GetUserPosition(model, userNode.User).ToString());
                tree.SetAttributeValue(XName.Get("norm"), node.GenerateId() + UserImageSuffix);
                tree.SetAttributeValue(XName.Get("sel"), node.GenerateId() + SelectedUserImageSuffix);
                tree.SetAttributeValue(XName.Get("sstr"), userNode.GetSearchString());
            }
            else
            {
                tree.SetAttributeValue(XName.Get(GroupImageSuffix), "1");
                tree.SetAttributeValue(XName.Get(GroupLabelImageSuffix), node.GenerateId() + GroupLabelImageSuffix);
                // Only a PhonebookGroupModel that has a parent gets normal and selected bitmap
                // ids. These match the two extra images SaveImage renders for group models.
                if ((node is PhonebookGroupModel) && node.Parent != null)
                {
                    tree.SetAttributeValue(XName.Get("norm"), node.GenerateId() + GroupImageSuffix);
                    tree.SetAttributeValue(XName.Get("sel"), node.GenerateId() + SelectedGroupImageSuffix);
                }
                foreach (TreeNodeBase child in node.Childs)
                {
                    XElement childTree = this.GetTree(model, child);
                    if (childTree != null)
                        tree.Add(childTree);
                }
            }

            return tree;
        }

        /// <summary>
        /// Returns a zero-based slot. It first looks for the user among PhoneBookUsers, then among
        /// this export's DdaPhonebook reservations. FirstOrDefault on the dictionary yields a
        /// default pair whose Value is null when nothing matches.
        /// </summary>
        private Int32? GetUserPosition(TerminalModel terminal, UserModel user)
        {
            var existingUser = terminal.PhoneBookUsers.FirstOrDefault(x => x.User == user);
            if (existingUser == null)
                existingUser = terminal.DdaPhonebook.FirstOrDefault(x => x.Value.User == user).Value;
            if (existingUser != null)
                return existingUser.BookPosition - 1;

            // Searches downward from the licence limit for a position used by neither collection,
            // and reserves it under that key. For example, with a limit of 50 and positions 50 and
            // 49 taken, it reserves 48 and returns 47. It returns null when every position from 1
            // to the limit is taken.
            for (Int32 i = terminal.Licence.NumberOfUsers; i > 0; i--)
            {
                if (terminal.PhoneBookUsers.FirstOrDefault(x => x.BookPosition == i) == null
                    && !terminal.DdaPhonebook.ContainsKey(i))
                {
                    terminal.DdaPhonebook.Add(i, new PhoneBookUserModel() { BookPosition = i, User = user });
                    return i - 1;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes PNG previews instead of collecting bytes. The node itself is saved only when it
        /// is a PhonebookRootModel; after that, each child is saved and non-user children are
        /// recursed into.
        /// </summary>
        public void RenderImages(TreeNodeBase node)
        {
            if (node is PhonebookRootModel)
                this.SaveImage(node);
            foreach (TreeNodeBase child in node.Childs)
            {
                this.SaveImage(child);
                if (!(child is PhonebookUserModel))
                    RenderImages(child);
            }
        }

        private void SaveImage(TreeNodeBase node)
        {
            this.SaveImage(node, false, null);
        }

        /// <summary>
        /// Picks which controls to render for a node: two for a user (normal and selected), one
        /// label for a non-user node, plus normal and selected for a group model. Each control's
        /// Tag is its suffix, so the name becomes GenerateId plus that suffix.
        /// </summary>
        private void SaveImage(TreeNodeBase node, Boolean returnImages, Dictionary<String, Byte[]> namedImages)
        {
            List<Control> controlsToRender = new List<Control>();
            if (node is PhonebookUserModel)
            {
                controlsToRender.Add(this.GetPooledControl(PathToUserDesignControl, node, UserImageSuffix));
                controlsToRender.Add(this.GetPooledControl(PathToSelectedUserDesignControl, node, SelectedUserImageSuffix));
            }
            else
            {
                controlsToRender.Add(this.GetPooledControl(PathToGroupLabelDesignControl, node, GroupLabelImageSuffix));
                if (node is PhonebookGroupModel)
                {
                    controlsToRender.Add(this.GetPooledControl(PathToGroupDesignControl, node, GroupImageSuffix));
                    controlsToRender.Add(this.GetPooledControl(PathToSelectedGroupDesignControl, node, SelectedGroupImageSuffix));
                }
            }
            for (Int32 i = 0; i < controlsToRender.Count; i++)
            {
                Control ctrToRender = controlsToRender[i];
                // The Tag set through GetPooledControl is always one of the suffix strings, so
                // this cast holds for controls returned from the pool.
                String ids = node.GenerateId() + (String)ctrToRender.Tag;

                this.SaveImage(returnImages, ctrToRender, ids, namedImages);
            }
        }

        private void SaveImage(Boolean returnImages, Control ctrToRender, String name, Dictionary<String, Byte[]> namedImages)
        {
            //Measure to find something interesting
            ctrToRender.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));

            //Arrange to get where we want
            Double width = ctrToRender.Width;
            if (Double.IsNaN(width))
                width = 320;

            Double height = ctrToRender.Height;
            if (Double.IsNaN(height))
                height = 240;

            ctrToRender.Arrange(new Rect(new System.Windows.Size(width, height)));

            //Update layout to apply the arrange
            ctrToRender.UpdateLayout();

            //Render the control to a bitmap
            RenderTargetBitmap renderBitmap =
              new RenderTargetBitmap(Convert.ToInt32(width),
                                     Convert.ToInt32(height),
                                     96d, 96d, PixelFormats.Pbgra32);

            renderBitmap.Render(ctrToRender);

            if (returnImages)
            {
                FormatConvertedBitmap converted = new FormatConvertedBitmap();
                converted.BeginInit();
                // Export images are reduced to 16-bit Bgr555 and encoded as BMP, then stored under
                // the given name. Add throws if the name already exists.
                converted.DestinationFormat = PixelFormats.Bgr555;
                converted.Source = renderBitmap;
                converted.EndInit();

                BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(converted));

                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);

                    ms.Position = 0;
                    namedImages.Add(name, ms.ToArray());
                }
            }
            else
            {
                PngBitmapEncoder pngImage = new PngBitmapEncoder();
                pngImage.Frames.Add(BitmapFrame.Create(renderBitmap));

                // Preview PNGs go to the current working directory, named with the image name plus
                // a local timestamp down to the second. Two renders of the same name within one
                // second would target the same file.
                using (Stream fileStream = File.Create(name + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png"))
                {
                    pngImage.Save(fileStream);
                }
            }
        }
    }
}
