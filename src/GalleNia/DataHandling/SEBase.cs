using System;
using System.Collections.Generic;

using GalleNia.DataHandling.Objects;
using System.ComponentModel;


using GalleNia.SEControls.SEPropertyGrid;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// Base definition
	/// </summary>
	public class SEBase : SEBasePropertyComponent
	{
		private int _id;
		private int _version;
		protected string _parameters;

		
		/// <value>
		/// represents the unique object ID.
		/// </value>
		[Browsable(false)]
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <value>
		/// represents the internal object version.
		/// Only for backward compatibility.
		/// An object is not backward compatible if you change the number of parameters or
		/// the user parameters. Changing the layout of a transition class or another layout may
		/// break it.
		/// </value>
		[Browsable(false)]
		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// clone constructor
		/// </summary>
		/// <param name="b">
		/// A <see cref="SEBase"/>
		/// </param>
		public SEBase(SEBase b) : base(b)
		{
			_id = b._id;
			_version = b._version;
			// The raw field is copied, so the source's RecomputeParameters is not called.
			_parameters = b._parameters;
		}

		/// <summary>
		/// Basic Constructor.
		/// </summary>
		/// <param name="ID">
		/// A <see cref="System.Int32"/>
		/// </param>
		public SEBase(int ID)
		{
			_id = ID;
			_version = 0;
			_parameters = "";
		}

		/// <summary>
		/// loader constructor
		/// </summary>
		/// <param name="id">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="version">
		/// A <see cref="System.Int32"/>
		/// </param>
		public SEBase(int id, int version)
		{
			_id = id;
			_version = version;
			_parameters = "";
		}

		/// <summary>
		/// The getter calls RecomputeParameters before returning, and the setter calls
		/// NewParameters after storing. This lets subclasses keep the string and their own fields
		/// in step.
		/// </summary>
		public string Parameters
		{
			get
			{
				RecomputeParameters();

				return _parameters;
			}
			set
			{
				_parameters = value;
				NewParameters();
			}
		}
		
		/// <summary>
		/// Parameter value attached to the object when playing the templates or everything
		/// into the player.
		/// </summary>
		public string ParametersForPlayer
		{
			get
			{
				
				return DumpPlayerParameters();
				
			}
		}
		
		/// <summary>
		/// By default the player gets the same string as Parameters.
		/// </summary>
		protected virtual string DumpPlayerParameters()
		{
			RecomputeParameters();
				
			return _parameters;
		}

		protected virtual void RecomputeParameters()
		{
		}

		protected virtual void NewParameters()
		{
		}

		/// <summary>
		/// Calls by SEFile to get Filenames of embedded or linked media.
		/// Used to create template files or complete SEL files.
		/// </summary>
		/// <returns>An array that includes all filenames.</returns>
		public virtual List<string> GetMediaList()
		{
			return new List<string>();
		}


		/// <summary>
		/// Calls by SEFile to get Filenames of embedded or linked media.
		/// Used to create SELP files.
		/// </summary>
		/// <remarks>returns normal media list by default</remarks>
		/// <returns>An array that includes all filenames.</returns>
		public virtual List<string> GetPlayerMediaList()
		{
			return GetMediaList();
		}

		public virtual List<string> GetPlayerOptimizedMediaList()
		{
			return GetMediaList();
		}

		public List<string> GetMediaPathList()
		{
			List<string> slist = GetMediaList();

			List<string> plist = new List<string>();

			foreach (string s in slist)
			{
				// Paths starting with /data/ or \data\, in any case, are appended to the program
				// directory with the leading separator kept. A second character ':' marks an
				// absolute path such as "C:\p.png", kept as is. Anything else is relative to the
				// temporary folder.
				if(s.StartsWith("/data/", true, null) || s.StartsWith("\\data\\", true, null))
				{
					// path from the main program dir
					plist.Add(MainForm.AppPath + s);
				}
				else if(s.Length > 1 && s[1] == ':') // if there is a ':', it is an absolute path on windows
				{
					plist.Add(s);
				}
				else // relative path of the temporary files
				{
					plist.Add(GeneralTool.GetTmpPath() + s);
				}
			}
			return plist;
		}

		public List<string> GetPlayerMediaPathList()
		{
			List<string> slist = GetPlayerMediaList();

			List<string> plist = new List<string>();

			foreach (string s in slist)
			{
				if(s.StartsWith("/data/", true, null) || s.StartsWith("\\data\\", true, null))
				{
					// path from the main program dir
					plist.Add(MainForm.AppPath + s);
				}
				else if(s.Length > 1 && s[1] == ':') // if there is a ':', it is an absolute path on windows
				{
					plist.Add(s);
				}
				else // relative path of the temporary files
				{
					plist.Add(GeneralTool.GetTmpPath() + s);
				}
			}
			return plist;
		}

		public List<string> GetPlayerOptimizedMediaPathList()
		{
			List<string> slist = GetPlayerOptimizedMediaList();

			List<string> plist = new List<string>();

			foreach (string s in slist)
			{
				// Every optimized entry is taken as relative to the temporary folder. The data and
				// absolute path rules are not applied here.
				plist.Add(GeneralTool.GetTmpPath() + s);
			}
			return plist;
		}
		
		/// <value>
		/// if a filename isn't "" add the temporary path
		/// </value>
		protected string addPath(string name)
		{
			// An empty name stays empty, so it never becomes the bare temporary folder path.
			if(name != "")
				return (GeneralTool.GetTmpPath() + name);
			
			return name;
		}

		/// <value>
		/// Remove the path before the filename
		/// </value>
		/// <remarks>
		/// used after a filename has been loaded from a SEL archive 
		/// to remove the tmp path
		/// </remarks>
		protected string removePath(string value)
		{
			string newvalue = value;
			
			int index = newvalue.LastIndexOf('/');
			int index2 = newvalue.LastIndexOf('\\');

			// the last one
			if (index == -1)
				index = index2;

			// A value with no separator is returned unchanged. Otherwise only the file name is
			// kept under the tmp folder, for example "C:\x\pic.png" becomes Slash + "tmp" + Slash
			// + "pic.png".
			if (index != -1)
			{
				newvalue = newvalue.Substring(index + 1);
				// removes the working path = relative path
				newvalue = GeneralTool.Slash + "tmp" + GeneralTool.Slash + newvalue;
			}

			return newvalue;
		}

		
	}
}
