/*
 * Lets the user choose one of three audio behaviours for the current slide of an SEFile: leave the
 * audio unchanged, stop the audio, or play a chosen file with fade-in, fade-out and loop options.
 * The owner sets CurrentFile first and then CurrentSlide. The CurrentSlide setter looks up the
 * slide's SEMusic entry and calls the matching button handler, which syncs the button states and
 * which controls are enabled. The three button handlers create, change or remove that entry in the
 * file's Musics list. The checkboxes and the choose button edit the shared _music object, and
 * updateGUI copies its values back into the controls.
 */
using System;
using System.Collections.Generic;
using SEForms.Forms;
using System.Drawing;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs;
using GalleNia.tabs.main.SlideDisplayCtrl;
using GalleNia.Properties;

namespace GalleNia.tabs.audio
{
    class AudioSelectionPanel : SEPanel
    {
        /// <summary>
        /// Document being edited. It must be set through CurrentFile before CurrentSlide gets a
        /// value other than -1, because the setter and the stop and play handlers read its Slides
        /// and Musics.
        /// </summary>
        SEFile _file;
        /// <summary>
        /// Index into _file.Slides, not a slide ID. The value -1 means there is no slide, and every
        /// child control is hidden.
        /// </summary>
        int _currentSlide;
        /// <summary>
        /// The current slide's music entry, or null when the slide has none ("no change"). It is
        /// the same object that sits in _file.Musics, so the handlers edit the file's data
        /// directly.
        /// </summary>
        SEMusic _music;

        SEImageButton _noChangeButton = new SEImageButton();
        SEImageButton _stopAudioButton = new SEImageButton();
        SEImageButton _playAudioButton = new SEImageButton();
        SELabel _verticalLabel = new SELabel(SELabel.LabelType.VERTICAL);

        SELabel _noChangesTitle = new SELabel(SELabel.LabelType.ANTIALIAS);
        SELabel _noChangesDesc = new SELabel();

        SELabel _playTitle = new SELabel(SELabel.LabelType.ANTIALIAS);
        SELabel _playDesc = new SELabel();

        SELabel _stopTitle = new SELabel(SELabel.LabelType.ANTIALIAS);
        SELabel _stopAudioDesc = new SELabel();

        SECheckBox _fadeout2Check = new SECheckBox();
        SECheckBox _fadeinCheck = new SECheckBox();
        SECheckBox _loopCheck = new SECheckBox();

        SETextBox _filename = new SETextBox();
        SEButton _chooseButton = new SEButton();


       
        /// <summary>
        /// Places the vertical label at the left and the three mode buttons at x=120, 130 px apart
        /// (y 30, 160, 290). Each button has its title and description to the right, and the file
        /// box, choose button and checkboxes sit on the play row. Event handlers are attached only
        /// after all controls are added, and SetText fills in every caption.
        /// </summary>
        public AudioSelectionPanel()
        {
            // This is the size at construction time; OnResize recomputes the label height once the
            // panel is resized.
            Size myRectangle = Size;
            
            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, myRectangle.Height );
            _verticalLabel.Text = Resources.musicGroupText;
            _verticalLabel.Image = Resources.sound48;

            Add(_verticalLabel);

            _noChangeButton.OnImage = Resources.audio_button_nothing_over;
            _noChangeButton.OffImage = Resources.audio_button_nothing_std;
            _noChangeButton.SelectedImage = Resources.audio_button_nothing_on;
            _noChangeButton.Location = new Point(120, 30);
            _noChangeButton.Size = new Size(100, 100);
            _noChangeButton.BackColor = Color.Transparent;
            _noChangeButton.CanUnSelect = false;

            Add(_noChangeButton);

            _stopAudioButton.OnImage = Resources.audio_button_noaudio_over;
            _stopAudioButton.OffImage = Resources.audio_button_noaudio_std;
            _stopAudioButton.SelectedImage = Resources.audio_button_noaudio_on;
            _stopAudioButton.Location = new Point(120, 160);
            _stopAudioButton.Size = new Size(100, 100);
            _stopAudioButton.BackColor = Color.Transparent;
            _stopAudioButton.CanUnSelect = false;

            Add(_stopAudioButton);

            _playAudioButton.OnImage = Resources.audio_button_audio_over;
            _playAudioButton.OffImage = Resources.audio_button_audio_std;
            _playAudioButton.SelectedImage = Resources.audio_button_audio_on;
            _playAudioButton.Location = new Point(120, 290);
            _playAudioButton.Size = new Size(100, 100);
            _playAudioButton.BackColor = Color.Transparent;
            _playAudioButton.CanUnSelect = false;

            Add(_playAudioButton);

            _noChangesTitle.Size = new Size(700, 30);
            _noChangesTitle.Location = new Point(220, 40);
            _noChangesTitle.Big = true;

            Add(_noChangesTitle);

            _stopTitle.Size = new Size(700, 30);
            _stopTitle.Location = new Point(220, 170);
            _stopTitle.Big = true;

            Add(_stopTitle);

            _playTitle.Size = new Size(700, 30);
            _playTitle.Location = new Point(220, 300);
            _playTitle.Big = true;

            Add(_playTitle);


            _noChangesDesc.Location = new Point(240, 80);
            _noChangesDesc.AutoSize = true;

            Add(_noChangesDesc);

            _stopAudioDesc.Location = new Point(240, 210);
            _stopAudioDesc.AutoSize = true;

            Add(_stopAudioDesc);

            _playDesc.Location = new Point(240, 340);
            _playDesc.AutoSize = true;

            Add(_playDesc);


            // The box is on the same row as the play description (y 340), to its right. It is
            // read-only, so a filename only reaches it through the choose button and updateGUI.
            _filename.Location = new Point(440, 340);
            _filename.Size = new Size(180, 20);
            _filename.ReadOnly = true;

            Add(_filename);

            _chooseButton.Location = new Point(640, 340);

            Add(_chooseButton);



            // The three checkboxes are stacked 20 px apart (y 360, 380, 400) below the play
            // description.
            _fadeinCheck.Location = new Point(280, 360);
            _fadeinCheck.AutoSize = true;

            Add(_fadeinCheck);

            _fadeout2Check.Location = new Point(280, 380);
            _fadeout2Check.AutoSize = true;

            Add(_fadeout2Check);

            _loopCheck.Location = new Point(280, 400);

            Add(_loopCheck);

           

            // These controls raise Clicked. Each handler below keeps _music and the control states
            // in step.
            _noChangeButton.Clicked += new EventHandler(_noChangeButton_Click);
            _playAudioButton.Clicked += new EventHandler(_playAudioButton_Click);
            _stopAudioButton.Clicked += new EventHandler(_stopAudioButton_Click);

            _fadeinCheck.Clicked += new EventHandler(_fadeinCheck_Click);
            _fadeout2Check.Clicked += new EventHandler(_fadeoutCheck_Click);
            _loopCheck.Clicked += new EventHandler(_loopCheck_Click);

            _chooseButton.Clicked += new EventHandler(_chooseButton_Click);

            SetText();

            BackgroundImage = SESkin.BackgroundBGImage;
            BackgroundImageLayout = TBackgroundImageLayout.STRETCH;
            Resize += new EventHandler(AudioPanel_Resize);
        }

        void AudioPanel_Resize(object sender, EventArgs e)
        {
            OnResize();
        }

        /// <summary>
        /// Only the vertical label follows the panel's size; every other control keeps the fixed
        /// position set in the constructor.
        /// </summary>
        protected virtual void OnResize()
        {
            Size myRectangle = Size;

            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, myRectangle.Height + 1);

        }

        /// <summary>
        /// Does nothing unless the slide has a music entry. The chosen file is copied into the
        /// temporary folder, at the path built from GetTmpPath, a backslash, the main form's
        /// TmpPath and the bare file name, and the entry then points at that copy rather than the
        /// original.
        /// </summary>
        void _chooseButton_Click(object sender, EventArgs e)
        {
            if (_music != null)
            {

                SEOpenDialog savefile = new SEOpenDialog();

                savefile.SetFilter(Resources.FilterMusic);
                if (savefile.Show())
                {
                    string copyFile = GeneralTool.GetTmpPath() + "\\" + MainForm.Instance().TmpPath +
                        GeneralTool.GetFilename(savefile.Filename);

                    try
                    {
                        // An IOException from the copy is caught here, and Filename is still set
                        // to the copy path afterwards.
                        GeneralTool.CopyFileOverwrite(savefile.Filename, copyFile);
                    }
                    catch (System.IO.IOException)
                    {
                    }

                    _music.Filename = copyFile;
                }

                // Runs whether or not the dialog was confirmed, so the file box always reflects
                // _music.
                updateGUI();
            }
        }

        /// <summary>
        /// The loop checkbox is only enabled in play mode, so this switches Mode between the two
        /// playing modes, Loop and NoLoop, and never leaves or enters NoAudio.
        /// </summary>
        void _loopCheck_Click(object sender, EventArgs e)
        {
            if (_music != null)
            {
                if (_loopCheck.Checked)
                {
                    _music.Mode = SEMusic.Loop;
                }
                else
                {
                    _music.Mode = SEMusic.NoLoop;
                }
            }
        }

        /// <summary>
        /// Copies the checkbox state straight into the shared entry; updateGUI later reads it back.
        /// </summary>
        void _fadeoutCheck_Click(object sender, EventArgs e)
        {
            if (_music != null)
            {
                _music.FadeOut = _fadeout2Check.Checked;
            }
        }

        void _fadeinCheck_Click(object sender, EventArgs e)
        {
            if (_music != null)
            {
                _music.FadeIn = _fadeinCheck.Checked;
            }
        }

        /// <summary>
        /// Enables only the stop description, disables every play option and clears the other two
        /// buttons.
        /// </summary>
        void _stopAudioButton_Click(object sender, EventArgs e)
        {
            _noChangesDesc.Enabled = false;
            _stopAudioDesc.Enabled = true;
            _playDesc.Enabled = false;
            _filename.Enabled = false;
            _chooseButton.Enabled = false;
            _fadeinCheck.Enabled = false;
            _fadeout2Check.Enabled = false;
            _loopCheck.Enabled = false;

            _playAudioButton.Value = false;
            _noChangeButton.Value = false;

            // Value is forced here only when sender is the title label. The CurrentSlide setter
            // instead sets Value itself and passes a null sender.
            if (sender == _stopTitle)
            {
                _stopAudioButton.Value = true;
            }

            // A slide without an entry gets a new one. It takes a fresh ID from the file, is bound
            // to the current slide's ID and is added to _file.Musics. This needs a valid _file and
            // _currentSlide.
            if (_music == null)
            {
                _music = new SEMusic(_file.GetNextFreeMusicID());
                _music.SlideId = _file.Slides[_currentSlide].ID;
                _music.Mode = SEMusic.NoAudio;
                _music.FadeIn = false;
                _music.FadeOut = false;
                _music.Filename = "";

                _file.Musics.Add(_music);
            }

            // An existing playing entry is switched to NoAudio. Its filename and fade flags stay
            // on the object, but updateGUI shows them blank.
            _music.Mode = SEMusic.NoAudio;

            updateGUI();
        }

        /// <summary>
        /// Enables the play description, file box, choose button and all three checkboxes, and
        /// disables the other descriptions.
        /// </summary>
        void _playAudioButton_Click(object sender, EventArgs e)
        {
            _noChangesDesc.Enabled = false;
            _stopAudioDesc.Enabled = false;
            _fadeout2Check.Enabled = true;
            _playDesc.Enabled = true;
            _filename.Enabled = true;
            _chooseButton.Enabled = true;
            _fadeinCheck.Enabled = true;
            _loopCheck.Enabled = true;

            _stopAudioButton.Value = false;
            _noChangeButton.Value = false;

            if (sender == _playTitle)
            {
                _playAudioButton.Value = true;
            }

            // A new entry starts as NoLoop with both fades off and an empty filename.
            if (_music == null)
            {
                _music = new SEMusic(_file.GetNextFreeMusicID());
                _music.SlideId = _file.Slides[_currentSlide].ID;
                _music.Mode = SEMusic.NoLoop;
                _music.FadeIn = false;
                _music.FadeOut = false;
                _music.Filename = "";

                _file.Musics.Add(_music);
            }

            // Moving from stop to play turns NoAudio into NoLoop, while an existing Loop mode is
            // kept. For example, an entry in Loop mode stays Loop, and the loop box is shown
            // checked.
            if (_music.Mode == SEMusic.NoAudio)
            {
                _music.Mode = SEMusic.NoLoop;
            }

            updateGUI();
        }

        /// <summary>
        /// Disables every option except the no-change description.
        /// </summary>
        void _noChangeButton_Click(object sender, EventArgs e)
        {
            _noChangesDesc.Enabled = true;
            _stopAudioDesc.Enabled = false;
            _fadeout2Check.Enabled = false;
            _playDesc.Enabled = false;
            _filename.Enabled = false;
            _chooseButton.Enabled = false;
            _fadeinCheck.Enabled = false;
            _loopCheck.Enabled = false;

            _stopAudioButton.Value = false;
            _playAudioButton.Value = false;

            if (sender == _noChangesTitle)
            {
                _noChangeButton.Value = true;
            }

            // Removes the entry from the file, so the slide has no music record at all; this is
            // the only handler that deletes one. When _music is already null, only the controls
            // are updated.
            if (_music != null)
            {
                _file.Musics.Remove(_music);
                _music = null;
            }

            updateGUI();
        }

        void SetText()
        {
            _noChangesTitle.Text = Resources.Audio_noAudioChangeTitle;
            _playTitle.Text = Resources.Audio_playAudioTitle;
            _stopTitle.Text = Resources.Audio_stopAudioTitle;

            _noChangesDesc.Text = Resources.Audio_noChangeDesc;
            _playDesc.Text = Resources.Audio_playAudioDesc;
            _chooseButton.Text = Resources.Choose;
            _fadeinCheck.Text = Resources.Audio_fadein;
            _stopAudioDesc.Text = Resources.Audio_stopAudioDesc;
            _fadeout2Check.Text = Resources.Audio_fadeout;
            _loopCheck.Text = Resources.Audio_loop;
        }

        /// <summary>
        /// A null entry and a NoAudio entry both clear the checkboxes and the file box. Otherwise
        /// the fades are mirrored, the loop box is checked only when Mode is Loop, and only the
        /// file-name part of the path is shown.
        /// </summary>
        void updateGUI()
        {
            if (_music == null)
            {
                _fadeinCheck.Checked  = false;
                _fadeout2Check.Checked  = false;
                _loopCheck.Checked  = false;

                _filename.Text = "";
            }
            else
            {
                if (_music.Mode == SEMusic.NoAudio)
                {
                    _fadeinCheck.Checked  = false;
                    _fadeout2Check.Checked  = false;
                    _loopCheck.Checked  = false;

                    _filename.Text = "";
                }
                else
                {

                    _fadeinCheck.Checked  = _music.FadeIn;
                    _fadeout2Check.Checked  = _music.FadeOut;

                    _loopCheck.Checked  = _music.Mode == SEMusic.Loop;

                    _filename.Text = GeneralTool.GetFilename(_music.Filename);
                }
            }
        }


        /// <summary>
        /// Write-only. It refreshes nothing, so CurrentSlide must be set afterwards to load the
        /// slide's entry.
        /// </summary>
        public SEFile CurrentFile
        {
            set
            {
                _file = value;
            }
        }

        /// <summary>
        /// With -1, every child control is hidden and _music keeps its old value. Otherwise all
        /// controls are shown, the entry is looked up by the slide's ID, and the handler for its
        /// state is called. The cases are: null uses no change, NoAudio uses stop, and any other
        /// mode uses play.
        /// </summary>
        public int CurrentSlide
        {
            set
            {
                _currentSlide = value;

                if (_currentSlide == -1)
                {
                    for (int i = 0; i < NumberControls; i++)
                    {
                        GetControl(i).Visible = false;
                    }
                }
                else
                {
                    for (int i = 0; i < NumberControls; i++)
                    {
                        GetControl(i).Visible = true;
                    }

                    _music = _file.getMusic(_file.Slides[_currentSlide].ID);

                    if (_music == null)
                    {
                        _noChangeButton.Value = true;
                        // Because _music is null here, the handler removes nothing and only sets
                        // the control states.
                        _noChangeButton_Click(null, null);
                    }
                    else
                        if (_music.Mode == SEMusic.NoAudio)
                        {
                            _stopAudioButton.Value = true;
                            // The entry already exists, so the handler creates nothing; it
                            // re-applies NoAudio and refreshes the controls.
                            _stopAudioButton_Click(null, null);
                        }
                        else
                        {
                            _playAudioButton.Value = true;
                            // The entry already exists and is not NoAudio, so its mode, fades and
                            // filename are kept and shown.
                            _playAudioButton_Click(null, null);
                        }
                }
            }
        }

    }
}
