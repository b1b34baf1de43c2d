/*
 * Holds one shared, lazily filled list of audio codec identifiers with their display descriptions.
 * GetCodecs fills the static list on its first call and returns that same instance every time
 * after, so a caller that changes the list changes it for all callers.
 */
using System.Collections.Generic;

namespace GalleNia.Exportation
{
	internal class AudioCodecs
	{
		private string _name;
		private string _description;

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public AudioCodecs(string name, string desc)
		{
			_name			= name;
			_description	= desc;
		}

		//-------------------------------------------------------------------
		public static List<AudioCodecs> GetCodecs()
		{
			// The list is refilled only while it is empty, so a caller that clears it causes a
			// refill on the next call.
			if (_formats.Count == 0)
			{
				_formats.Add(new AudioCodecs("ac3", "ATSC A/52A (AC-3)"));			
				_formats.Add(new AudioCodecs("libmp3lame", "MP3 (MPEG audio layer 3)"));			
				_formats.Add(new AudioCodecs("mp2", "MP2 (MPEG audio layer 2)"));			
				_formats.Add(new AudioCodecs("pcm_s16le", "PCM signed 16-bit little-endian"));			
				_formats.Add(new AudioCodecs("vorbis", "Vorbis"));	
				_formats.Add(new AudioCodecs("wmav1", "Windows Media Audio 1"));			
				_formats.Add(new AudioCodecs("wmav2", "Windows Media Audio 2"));			
			}

			return _formats;
		}
				
		private static List<AudioCodecs> _formats = new List<AudioCodecs>();

	} // AudioCodecs
}
