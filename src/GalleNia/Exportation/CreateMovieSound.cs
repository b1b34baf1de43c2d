/*
 * Builds the soundtrack for a movie export by mixing the current document's audio sources into one
 * WAV file in the temporary directory. Create first writes a silent WAV as long as the whole
 * project. It then walks the slides in order, mixing each music over the span up to the next slide
 * that carries music, and afterwards mixes in the audio tracks of movie objects and of video
 * backgrounds at the times of the slides that use them. ComputeGlobalVolume picks one volume value
 * before any mixing, and AddSound converts a single movie's audio to WAV and lays it into the mix.
 * All work reads the document held by MainForm, writes fixed temporary file names and blocks until
 * each conversion ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using GalleNia.DataHandling.Objects;

namespace GalleNia.Exportation
{
    /// <summary>
    /// Only static members, so the state shared between them is the current document and the WAV
    /// files on disk rather than fields.
    /// </summary>
    class CreateMovieSound
    {
        // CALL this function BEFORE any other Create... functions !!!!!!!!!!!!
        // because create a blank wav to start
        public static string Create(ref bool stop)
        {
            // --------------------------------------------
            // CREATE THE GLOBAL SOUND FILE USING A BLANK WAV
            // --------------------------------------------

            Tools.Log.WriteInFile("CreateMovieSound.Create:: Entering");

            // Computed once up front so the music mix and every movie track get the same value; 0
            // means no volume change anywhere below.
            short volume = ComputeGlobalVolume();

            // Becomes true as soon as the document has any music, or when AddSound reports a movie
            // with audio, and decides whether the caller gets the WAV path or an empty string.
            bool WavCreated = false;

            // -------------------
            // COMPUTE BLANK WAV
            // -------------------
            string blankWav = "";
            // Every later mix writes into this one file, so it is both the silent base track and
            // the final result.
            blankWav = GeneralTool.GetTmpDir() + "\\soundwave_out.wav";
            // The silent WAV is sized to the full project time, which is the sum used below of
            // every slide duration plus its end transition.
            int projectDuration = MainForm.Instance().getCurrentDoc().getTotalTime();
            string path = GeneralTool.GetTmpPath();
            // Must happen before any WaveMixEx or AddSound call, since those mix into an existing
            // file.
            clsWaveProcessor.CreateEmptyWav(blankWav, projectDuration);
            Tools.Log.WriteInFile("CreateMovieSound.Create:: blank wav created");

            // ------------------------------
            // MIX BLANK WAV WITH MUSICS
            // ------------------------------
            if (MainForm.Instance().getCurrentDoc().Musics.Count > 0)
            {
                // music is the track that is currently playing and start is the slide time at
                // which it began; both carry over from one slide to the next.
                DataHandling.SEMusic music = null;
                WavCreated = true;
                int time = 0; 
                int start=0;

                // time holds the start time of the slide being visited, accumulated in the same
                // units as slide and transition durations.
                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                {
                    // A slide with no music attached yields null here and simply lets the current
                    // music keep running.
                    DataHandling.SEMusic newMusic = MainForm.Instance().getCurrentDoc().getMusic(slide.ID);
                    if (newMusic != null)
                    {
                        // A new music on this slide closes the span of the previous one, which is
                        // mixed now from its start up to this slide's start time.
                        if ((music != null) && (music.Filename != ""))
                        {
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: Convert Sound " + music.Filename);
                            // The music is decoded to a WAV written next to the source file, named
                            // by appending .wav to its filename.
                            ConvertSound convertSound = new ConvertSound();
                            convertSound.InFilename  = music.Filename;
                            convertSound.OutFilename = music.Filename + ".wav";
                            convertSound.StartConversion();
                            // Polls every 200 ms and logs the converter output, blocking this
                            // thread until the WAV exists.
                            while(convertSound.IsConversionDone() == false)
                            {
                                Tools.Log.Write(convertSound.Log);
                                System.Threading.Thread.Sleep(200);  
                                int percent = convertSound.GetPercentConversion();
                            }

                           clsWaveProcessor waveProc = new clsWaveProcessor();
                           // Mixing starts 500 after the span start. Example: music on the first
                           // slide (start 0), slides of 5000 and 4000 each followed by a 1000
                           // transition, next music on slide three: tmpTime is 500 and the length
                           // passed is 11000 - 500 = 10500.
                           int tmpTime = start; 
                           tmpTime += 500;
                           
                           Tools.Log.WriteInFile("CreateMovieSound.Create:: Mix ..."); 
                           Tools.Log.WriteInFile("CreateMovieSound.Create:: WaveMixEx " + blankWav
                             + " - " + convertSound.OutFilename
                             + " - " + tmpTime
                             + " - " + (time - tmpTime) 
                             + " - " + (music.Mode == 1)
                             + " - " + music.FadeIn
                             + " - " + music.FadeOut);
                                // Mode 1 is passed as a flag, and the fade in and fade out values
                                // come from the music itself.
                                waveProc.WaveMixEx(blankWav,
                                convertSound.OutFilename,
                                tmpTime,
                                (time - tmpTime),
                                (music.Mode == 1),
                                music.FadeIn,
                                music.FadeOut);
                                Tools.Log.WriteInFile("CreateMovieSound.Create:: Mixed");
                            waveProc = null;
                            music = null;
                        }

                        // A music with Mode 2 does not become the current music, so after the
                        // previous track was closed above, no music runs until another slide
                        // brings one.
                        if (newMusic.Mode != 2) // not for only next slide
                        {
                            music = newMusic;
                            start = time;
                        }
                    }
                    // The end transition time of each slide counts toward the next slide's start,
                    // so music spans cover transitions too.
                    time += slide.Duration;
                    int transID = slide.EndTransitionID;
                    time += MainForm.Instance().getCurrentDoc().getTransition(transID).Duration;
                }
                // After the last slide, time equals the project total, so the last current music
                // runs from start + 500 to the end of the movie.
                if ((music != null) && (music.Filename != ""))
                {
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Convert last sound " + music.Filename); 
                    ConvertSound convertSound = new ConvertSound();
                    convertSound.InFilename = music.Filename;
                    convertSound.OutFilename = music.Filename + ".wav";
                    convertSound.StartConversion();
                    while (convertSound.IsConversionDone() == false)
                    {
                        Tools.Log.Write(convertSound.Log);
                        System.Threading.Thread.Sleep(200);
                        int percent = convertSound.GetPercentConversion();
                    }

                   clsWaveProcessor waveProc = new clsWaveProcessor();
                   int tmpTime = start;
                    tmpTime += 500;
                   Tools.Log.WriteInFile("CreateMovieSound.Create:: Mix ..."); 
                    
                   Tools.Log.WriteInFile("CreateMovieSound.Create:: WaveMixEx " + blankWav
                       + " - " + convertSound.OutFilename
                       + " - " + tmpTime
                       + " - " + (time - tmpTime) 
                       + " - " + (music.Mode == 1)
                       + " - " + music.FadeIn
                       + " - " + music.FadeOut);

                waveProc.WaveMixEx(blankWav,
                        convertSound.OutFilename,
                        tmpTime,
                        (time - tmpTime),
                        (music.Mode == 1),
                        music.FadeIn,
                        music.FadeOut);
                Tools.Log.WriteInFile("CreateMovieSound.Create:: Mixed");
                    waveProc = null;
                    music = null;
                }
                // The volume change is applied to the whole file after all music is mixed and
                // before any movie audio is added, so only the music part of the mix is changed by
                // this call.
                if (volume != 0)
                {
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Change volume " + blankWav + " - " + volume);
                    clsWaveProcessor.ChangeVolume(blankWav, false, volume);
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Volume changed...");
                }
            }
            Tools.Log.WriteInFile("CreateMovieSound.Create:: End of mix");
            // ---------------------------------------------
            // For each Movie objects with track sound
            // ---------------------------------------------

            Tools.Log.WriteInFile("CreateMovieSound.Create::Check movies...");
            // Movie objects are those with TypeID 1; each of their media entries is a filename
            // relative to the temporary path.
            foreach (DataHandling.SEObject myObject in MainForm.Instance().getCurrentDoc().Objects)
            {
                // Movie object
                if (myObject.TypeID == 1)
                {
                    List<string> MediaList = myObject.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        // Empty entries and PNG images are skipped, since only movie files can
                        // carry an audio track.
                        if ((MediaList[i] != "") && (!MediaList[i].ToLower().EndsWith(".png")))
                        {
                            int slideID = myObject.SlideID;
                            int startTime = MainForm.Instance().getCurrentDoc().getStartTime(slideID);
                            // The sound begins at the slide's start time plus the object's own
                            // offset within the slide.
                            startTime += myObject.StartOffset;

                            int duration = myObject.Duration;

                            // A duration of 0 means the object plays until the slide ends.
                            // Example: a slide of 8000 with an offset of 3000 gives 5000.
                            if (duration == 0)
                            {
                                DataHandling.SESlide slide = MainForm.Instance().getCurrentDoc().getSlide(slideID);
                                duration = ((DataHandling.SESlide)slide).Duration - myObject.StartOffset;
                            }
                            // The cast assumes every object with TypeID 1 is an SEMovieObject.
                            bool loop = ((SEMovieObject)myObject).Loop;
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound "
                                + path
                                + MediaList[i]
                                + " - " + blankWav
                                + " - " + startTime
                                + " - " + duration
                                + " - " + loop
                                + " - " + volume);
                            
                            // AddSound returns true whenever the file has an audio track, which
                            // makes the result path valid even without music.
                            if (AddSound(path + MediaList[i], blankWav, 
                                startTime, duration, loop, volume))
                            {
                                WavCreated = true;
                            }
                        }
                    }
                }
            }
            // ---------------------------------------------
            // For each Movie background with track sound
            // ---------------------------------------------
            Tools.Log.WriteInFile("CreateMovieSound.Create::Check movie backgrounds...");
            // Backgrounds with a TypeID from 130 up to 139 are video backgrounds.
            foreach (DataHandling.SEBackground myBackground in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                // Video background
                if ((myBackground.TypeID >= 130) && (myBackground.TypeID < 140))
                {
                    List<string> MediaList = myBackground.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        if (MediaList[i] != "")
                        {
                            // Only WMV and AVI files are treated as having sound, compared
                            // case-insensitively.
                            if ((MediaList[i].ToLower().EndsWith(".wmv")) || (MediaList[i].ToLower().EndsWith(".avi")))
                            {
                                // One background may serve several slides, so its audio is mixed
                                // again at each slide that uses it.
                                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                                {
                                    if (slide.BackgroundID == myBackground.ID)
                                    {
                                        int startTime = MainForm.Instance().getCurrentDoc().getStartTime(slide.ID);

                                        int duration = ((DataHandling.SESlide)slide).Duration;

                                        // Video backgrounds always loop to fill the whole slide
                                        // duration.
                                        bool loop = true;
                                        Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound "
                                       + path
                                       + MediaList[i]
                                       + " - " + blankWav
                                       + " - " + startTime
                                       + " - " + duration
                                       + " - " + loop
                                       + " - " + volume);
                                        
                                        if (AddSound(path + MediaList[i], blankWav, 
                                            startTime, duration, loop, volume))
                                        {
                                            WavCreated = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Tools.Log.WriteInFile("CreateMovieSound.Create:: Leaving");
            // An empty string tells the caller that no music and no movie audio were found, so the
            // silent file should not be used.
            if (WavCreated)
                return blankWav;
            return "";
        }

        #region TOOLS

        /// <summary>
        /// Same scan as ComputeGlobalVolume, but music only counts when the first music has a
        /// filename, the background extension check is case-sensitive, and the result is 50 instead
        /// of 75.
        /// </summary>
        public static short OLD_ComputeGlobalVolume()
        {
            string path = GeneralTool.GetTmpPath();
            bool hasMusic = false;
            bool hasMultipleSounds = false;
            if ((MainForm.Instance().getCurrentDoc().Musics.Count > 0) &&
                    (MainForm.Instance().getCurrentDoc().Musics[0].Filename != ""))
                hasMusic = true;

            foreach (DataHandling.SEObject myObject in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (myObject.TypeID == 1)
                {
                    List<string> MediaList = myObject.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        if (MediaList[i] != "")
                        {
                            MovieToPictures movieUse = new MovieToPictures();
                            movieUse.InFilename = path + MediaList[i];
                            movieUse.Analyze();
                            if (movieUse.HasAudio)
                            {
                                hasMultipleSounds = true;
                            }
                        }
                    }
                }
            }
            foreach (DataHandling.SEBackground myBackground in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                if ((myBackground.TypeID >= 130) && (myBackground.TypeID < 140))
                {
                    List<string> MediaList = myBackground.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        if (MediaList[i] != "")
                        {
                            if ((MediaList[i].EndsWith(".wmv")) || (MediaList[i].EndsWith(".avi")))
                            {
                                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                                {
                                    if (slide.BackgroundID == myBackground.ID)
                                    {
                                        MovieToPictures movieUse = new MovieToPictures();
                                        movieUse.InFilename = path + MediaList[i];
                                        movieUse.Analyze();
                                        if (movieUse.HasAudio)
                                        {
                                            hasMultipleSounds = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if ((hasMusic) && (hasMultipleSounds))
                return 50;
            return 0;
        }

        /// <summary>
        /// Returns 75 when the document has at least one music and at least one movie object or
        /// slide-used video background has an audio track, otherwise 0; each candidate file is
        /// analyzed, so the cost grows with the number of movies.
        /// </summary>
        public static short ComputeGlobalVolume()
        {
            string path = GeneralTool.GetTmpPath();
            bool hasMusic = false;
            bool hasMultipleSounds = false;
            // Any music counts here, even one with an empty filename.
            if (MainForm.Instance().getCurrentDoc().Musics.Count > 0) hasMusic = true;

            // Unlike Create, PNG entries are not filtered out here; each non-empty entry is
            // analyzed for audio.
            foreach (DataHandling.SEObject myObject in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (myObject.TypeID == 1)
                {
                    List<string> MediaList = myObject.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        if (MediaList[i] != "")
                        {
                            MovieToPictures movieUse = new MovieToPictures();
                            movieUse.InFilename = path + MediaList[i];
                            movieUse.Analyze();
                            if (movieUse.HasAudio)
                            {
                                hasMultipleSounds = true;
                            }
                        }
                    }
                }
            }
            // A background is only analyzed for each slide that references it, so an unused video
            // background never raises the volume value.
            foreach (DataHandling.SEBackground myBackground in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                if ((myBackground.TypeID >= 130) && (myBackground.TypeID < 140))
                {
                    List<string> MediaList = myBackground.GetMediaList();
                    for (int i = 0; i < MediaList.Count; i++)
                    {
                        if (MediaList[i] != "")
                        {
                            if ((MediaList[i].ToLower().EndsWith(".wmv")) || (MediaList[i].ToLower().EndsWith(".avi")))
                            {
                                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                                {
                                    if (slide.BackgroundID == myBackground.ID)
                                    {
                                        MovieToPictures movieUse = new MovieToPictures();
                                        movieUse.InFilename = path + MediaList[i];
                                        movieUse.Analyze();
                                        if (movieUse.HasAudio)
                                        {
                                            hasMultipleSounds = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The value is only non-zero when music and movie audio would both be present in the
            // mix.
            if ((hasMusic) && (hasMultipleSounds))
                return 75;
            return 0;
        }
        #endregion

        #region EXPORT
        /// <summary>
        /// Mixes the audio of one movie file into outFilename starting at delay and lasting
        /// duration, looping or trimming as needed; returns whether the movie has an audio track.
        /// </summary>
        private static bool AddSound(string inFilename, string outFilename, int delay, int duration, bool loop, short volumeDecrease)
        {
            string path = GeneralTool.GetTmpPath();

            // Analyze fills HasAudio and TotalLength, which decide everything that follows.
            MovieToPictures movieUse = new MovieToPictures();
            movieUse.InFilename = inFilename;
            Tools.Log.Write("Movie: " + movieUse.InFilename + " analyze... to know if there is a sound track");
            movieUse.Analyze();
            bool WavCreated = false;

            if (movieUse.HasAudio)
            {
                WavCreated = true;
                // TotalLength is multiplied by 1000 to bring it to the units of delay and
                // duration.
                int totalLength = movieUse.TotalLength * 1000;
                // -----------------------
                // Convert movie sound to wav
                // ------------------------
                ConvertSound convertSound = new ConvertSound();
                convertSound.InFilename = inFilename;
                // Every call reuses the same temporary WAV name, so each conversion overwrites the
                // previous movie's audio.
                convertSound.OutFilename = path + "out_sound_movie.wav";
                convertSound.StartConversion();
                // Blocks in 200 ms steps until the converter finishes.
                while (convertSound.IsConversionDone() == false)
                {
                    Tools.Log.Write(convertSound.Log);
                    System.Threading.Thread.Sleep(200);
                }

                // -----------------------
                // adjust wav volume to music/movie track
                // -----------------------
                if (volumeDecrease != 0)
                    clsWaveProcessor.ChangeVolume(convertSound.OutFilename, false, volumeDecrease);

                // -----------------------
                // Mix wav with the soundwavemix
                // -----------------------
                clsWaveProcessor waveProc = new clsWaveProcessor();
                // A duration of 0 means the full movie length.
                if (duration == 0)
                    duration = totalLength;

                // A slot shorter than the movie gets the first part of the sound only.
                if (duration < totalLength)
                {
                    waveProc.WaveMix(outFilename, convertSound.OutFilename, delay, duration);
                }
                else
                {
                    // Without looping, the whole track is mixed once even when the slot is longer,
                    // so the sound ends early.
                    if (loop == false)
                        waveProc.WaveMix(outFilename, convertSound.OutFilename, delay, totalLength);
                    else
                    {
                        // Looping lays copies end to end. Example: delay 2000, duration 5000,
                        // length 2000 mixes at 2000 for 2000, at 4000 for 2000, at 6000 for 1000,
                        // then stops at 8000.
                        int tmpTotal = delay;
                        int tmpDuration = totalLength;
                        // The loop ends once the next copy would start at or after delay +
                        // duration.
                        while (tmpTotal < (delay + duration))
                        {
                            int tmpDur = tmpDuration;
                            if ((tmpTotal + tmpDuration) > (delay + duration))
                                tmpDur = (delay + duration) - tmpTotal;
                            waveProc.WaveMix(outFilename, convertSound.OutFilename, tmpTotal, tmpDur);
                            tmpTotal += tmpDuration;
                        }
                        if (duration - tmpTotal > 0)
                            waveProc.WaveMix(outFilename, convertSound.OutFilename, tmpTotal, duration - tmpTotal);
                    }
                }
            }

            // True only depends on HasAudio, not on how much was mixed.
            return WavCreated;
        }
        #endregion
    }
}
