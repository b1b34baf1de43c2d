using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalleNia.Tools
{
	/// <summary>
	/// Factory class for GalleNia instances
	/// </summary>
	class SEFactory
	{
		/// <summary>
		/// Name start for all class we are looking for
		/// </summary>
		public string ClassStart
		{
			get { return _classStart; }
			set { _classStart = value; }
		}
		private string _classStart = "";

		/// <summary>
		/// Path where class are located
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}
		private string _path = "";

		/// <summary>
		/// Returns a list of all classes that begin with classStart, and located in path
		/// </summary>
		/// <returns>List if names</returns>
		public List<string> getClasses()
		{
			List<string> list = new List<string>();
			// Matches against FullName, so _path acts as a namespace prefix; with the default
			// empty string every type in the assembly passes.
			Type[] types = Assembly.GetExecutingAssembly().GetTypes();

			for (int i = 0; i < types.Length; ++i)
			{
				// Returns simple names only, which create() matches back by Name under the same
				// _path.
				if (types[i].FullName.StartsWith(_path) && types[i].Name.StartsWith(_classStart))
				{
					list.Add(types[i].Name);
				}
			}

			return list;
		}

		/// <summary>
		/// Create an instance of this class name
		/// </summary>
		/// <param name="name">Class name</param>
		/// <returns>Class as an object</returns>
		public object create(string name)
		{
			Type[] types = Assembly.GetExecutingAssembly().GetTypes();
			for (int i = 0; i < types.Length; ++i)
			{
				// If two types under _path share a simple name, the first one GetTypes yields
				// wins.
				if (types[i].FullName.StartsWith(_path) && types[i].Name == name)
				{
					// Needs a public parameterless constructor; the caller receives an object to
					// cast.
					return Assembly.GetExecutingAssembly().CreateInstance(types[i].FullName);
				}
			}

			// Null when no type under _path has this name.
			return null;
		}
	}
}
