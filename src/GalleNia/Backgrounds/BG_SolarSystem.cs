/*
 * Edits a background that shows a chosen planet with a chosen camera movement. Only two ints are
 * stored, the planet index then the movement index, in the order setValues writes and getValues
 * reads them. setValues also sets a black backdrop on MainForm. SetMediaList copies the bundled
 * assets into the temporary folder and lists the ones the selected planet needs. The combo
 * handlers store the selected index and call ValuesToParameter.
 */
using System;
using GalleNia.DataHandling;
using SEForms;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;

namespace GalleNia.Backgrounds
{
    public class BG_SolarSystem : BaseBackground
    {

        public const bool FULL_ONLY = true;
        public static int BASE_BACKGROUND_ID = 90;

        private int _planet;
        private int _move;


        SEComboBox _planetComboBox;
        SELabel _planetLabel;
        SEComboBox _moveComboBox;
        SELabel _moveLabel;

        public BG_SolarSystem() 
        {
          
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// BaseBackgroundInit runs only after the controls exist and both combo boxes hold their
        /// items.
        /// </summary>
        public BG_SolarSystem(SEBackground b) : base(b)
        {
            InitializeComponent();
            SetText();
            BaseBackgroundInit();
        }

        /// <summary>
        /// The nine planet items give indices 0 to 8, which SetMediaList turns directly into
        /// planet0.jpg to planet8.jpg. The four movement items give indices 0 to 3.
        /// </summary>
        private void SetText()
        {
            _planetLabel.Text = Resources.PlanetLabel;
            _moveLabel.Text = Resources.CameraMoveLabel;

            _planetComboBox.AddItem(Resources.PlanetMercury);
            _planetComboBox.AddItem(Resources.PlanetVenus);
            _planetComboBox.AddItem(Resources.PlanetEarth);
            _planetComboBox.AddItem(Resources.PlanetMars);
            _planetComboBox.AddItem(Resources.PlanetJupiter);
            _planetComboBox.AddItem(Resources.PlanetSaturn);
            _planetComboBox.AddItem(Resources.PlanetUranus);
            _planetComboBox.AddItem(Resources.PlanetNeptun);
            _planetComboBox.AddItem(Resources.PlanetPluto);

            _moveComboBox.AddItem(Resources.CameraMove0);
            _moveComboBox.AddItem(Resources.CameraMove1);
            _moveComboBox.AddItem(Resources.CameraMove2);
            _moveComboBox.AddItem(Resources.CameraMove3);

        }



        /// <summary>
        /// Defaults are planet index 1, the second combo item, and movement 0.
        /// </summary>
        protected override void initValues()
        {
            _move = 0;
            _planet = 1;
        }

     


        protected override void getValues(ParameterParser p)
        {
            _planet = p.GetInt();
            _move = p.GetInt();
         
        }

        /// <summary>
        /// Only the black backdrop colour goes to MainForm here; no media path or preview is
        /// passed.
        /// </summary>
        protected override void setValues(ParameterParser p)
        {
            p.SetInt(_planet);
            p.SetInt(_move);
     
            MainForm.Instance().setBackColor(Color.Black);

        }



        protected override void updateGUI()
        {
            _planetComboBox.SelectedIndex = _planet;
            _moveComboBox.SelectedIndex = _move;
     

        }


        /// <summary>
        /// Copies the assets first so that every tmp/ path listed below exists. The planet index is
        /// put into the file name: planet 5 adds tmp/planet5.jpg plus tmp/planet5ring.png, while
        /// planet 2 adds only tmp/planet2.jpg. The lens, skybox, halo and ring model files are
        /// listed for every planet.
        /// </summary>
        public static void SetMediaList(SEBackground b)
        {
            CopyFilesInTmp();

            ParameterParser p = new ParameterParser(b.Parameters);
            int planet = p.GetInt();
            int move = p.GetInt();

            b.ClearMediaList();
            b.AddToMediaList("tmp/lens1.jpg");
            b.AddToMediaList("tmp/lens2.jpg");
            b.AddToMediaList("tmp/lens3.jpg");
            b.AddToMediaList("tmp/lens4.jpg");
            b.AddToMediaList("tmp/skybox.jpg");
            b.AddToMediaList("tmp/halo.png");
            b.AddToMediaList("tmp/planet" +planet+".jpg");
            b.AddToMediaList("tmp/ring.3ds");

            if (planet == 5)
                b.AddToMediaList("tmp/planet5ring.png");
            if (planet == 6)
                b.AddToMediaList("tmp/planet6ring.png");


        }


        private void _planetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _planet = _planetComboBox.SelectedIndex;
            ValuesToParameter();
        }

        private void _moveComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _move = _moveComboBox.SelectedIndex;
            ValuesToParameter();
        }
    
        /// <summary>
        /// Copies every asset, including all nine planet textures and both ring images, whichever
        /// planet is selected. The lens images come from the data root and the rest from its
        /// Planets folder.
        /// </summary>
        static private void CopyFilesInTmp()
        {
            GeneralTool.CopyFromDataToTmp("lens1.jpg", "lens1.jpg");
            GeneralTool.CopyFromDataToTmp("lens2.jpg", "lens2.jpg");
            GeneralTool.CopyFromDataToTmp("lens3.jpg", "lens3.jpg");
            GeneralTool.CopyFromDataToTmp("lens4.jpg", "lens4.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/skybox.jpg", "skybox.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/halo.png", "halo.png");
            GeneralTool.CopyFromDataToTmp("Planets/planet0.jpg", "planet0.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet1.jpg", "planet1.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet2.jpg", "planet2.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet3.jpg", "planet3.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet4.jpg", "planet4.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet5.jpg", "planet5.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet6.jpg", "planet6.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet7.jpg", "planet7.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/planet8.jpg", "planet8.jpg");
            GeneralTool.CopyFromDataToTmp("Planets/ring.3ds", "ring.3ds");            
            GeneralTool.CopyFromDataToTmp("Planets/planet5ring.png", "planet5ring.png");
            GeneralTool.CopyFromDataToTmp("Planets/planet6ring.png", "planet6ring.png");
        }

    



        /// <summary>
        /// Builds, positions and wires the two combo boxes and their labels; SetText replaces the
        /// label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this._planetComboBox = new SEForms.Forms.SEComboBox();
            this._planetLabel = new SEForms.Forms.SELabel();
            this._moveComboBox = new SEForms.Forms.SEComboBox();
            this._moveLabel = new SEForms.Forms.SELabel();
            // _planetComboBox
            this._planetComboBox.Location = new System.Drawing.Point(216, 19);
            this._planetComboBox.Size = new System.Drawing.Size(109, 21);
            this._planetComboBox.Clicked += new System.EventHandler(this._planetComboBox_SelectedIndexChanged);
            // _planetLabel
            this._planetLabel.AutoSize = true;
            this._planetLabel.Location = new System.Drawing.Point(19, 22);
            this._planetLabel.Size = new System.Drawing.Size(84, 13);
            this._planetLabel.Text = "Rotation Speed:";
            _moveComboBox.Location = new System.Drawing.Point(216, 46);
            _moveComboBox.Size = new System.Drawing.Size(109, 21);
            _moveComboBox.Clicked += new System.EventHandler(_moveComboBox_SelectedIndexChanged);

            _moveLabel.AutoSize = true;
            _moveLabel.Location = new System.Drawing.Point(19, 49);
            _moveLabel.Size = new System.Drawing.Size(84, 13);
            _moveLabel.Text = "Rotation Speed:";

            Add(_moveComboBox);
            Add(_moveLabel);
            Add(_planetComboBox);
            Add(_planetLabel);
            Size = new System.Drawing.Size(361, 227);
        }
    }
}
