/*
 * Reads slide templates from a text file, one field per line, into a list of SlideTemplateItem,
 * each holding a localized description, an icon string and its placed objects. Parse resets the
 * parser state and passes every line to checkLine, which uses _step as a line counter inside the
 * current template to decide which field the line fills. An object or template is appended only
 * when the next one starts, so Parse adds the last of each after the loop. Ratio has to be set
 * before Parse, because y coordinates are rescaled with it.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
namespace GalleNia
{
	//cette classe definie un item de template :
	//nom, icone, liste d'objets
	class SlideTemplateItem
	{
		public string _description;
		public string _icon;
		public List<SlideTemplateObjectItem> _objects;

		public SlideTemplateItem()
		{
			_description = "";
			_icon = "";
			_objects = new List<SlideTemplateObjectItem>();
		}
	}

	//definit une liste de templates de slides
	class SlideTemplate
	{
		private const string DEFAULT_FILENAME = "slides_data.txt";
		private const string PATH = "/SlidesTemplates/";

		private string _filename;
		private List<SlideTemplateItem> _listItems;
		private SlideTemplateItem _current;
		private SlideTemplateObjectItem _currentObject;
		/// <summary>
		/// Index of the next line within the current template: 0 name, 1 icon, 2 object count, then
		/// five lines per object.
		/// </summary>
		private int _step = 0;
		private int _currentObjectsNumber;
		private float _ratio;

		public float Ratio
		{
			set { this._ratio = value; }
		}

		public string Filename
		{
			get
			{
				return this._filename;
			}
			set
			{
				this._filename = value;
			}
		}

		public List<SlideTemplateItem> Items
		{
			get
			{
				return this._listItems;
			}
		}

		public SlideTemplate()
		{
			this._listItems = new List<SlideTemplateItem>();
			this._filename = DEFAULT_FILENAME;
		}


		/// <summary>
		/// Lines starting with '#' return before _step moves, so they are not counted; an empty
		/// line is not skipped and fills a field.
		/// </summary>
		private void checkLine(string line)
		{
			line = line.Trim();

			//pour les commentaires
			if (line.Length > 0 && line[0] == '#')
				return;


			//nom du template
			if (this._step == 0)
			{
				//construction des objets du template precedent
				if (this._currentObject != null)
				{
					this._current._objects.Add(this._currentObject);
					this._currentObject = null;
				}
				if (this._current != null)
				{
					this._listItems.Add(this._current);
				}

				//template actuel
				this._current = new SlideTemplateItem();
				// The name line is used as a resource key; GetString gives null for a key it
				// lacks.
				this._current._description = Properties.Resources.ResourceManager.GetString(line);
			}
			//icone du template
			else if (this._step == 1)
			{
				this._current._icon = line;
			}
			//nombre d'objets
			else if (this._step == 2)
			{
				this._currentObjectsNumber = int.Parse(line);
				// With no objects, _step becomes -1, so the increment below brings it back to 0
				// and the next line starts a new template.
				if (this._currentObjectsNumber == 0)
					this._step = -1;
			}
			//infos sur chaque objet
			else
			{
				// From step 3 on, lines cycle through five object fields: type, name, x, y, scale.
				int objectStep = (this._step - 3) % 5;
				
				//type de l'objet
				if (objectStep == 0)
				{
					if (this._currentObject != null)
					{
						this._current._objects.Add(this._currentObject);
					}
					this._currentObject = new SlideTemplateObjectItem();

					if (line == "Image") this._currentObject._type = SlideTemplateObjects.IMAGE;
					if (line == "Text") this._currentObject._type = SlideTemplateObjects.TEXT;
					if (line == "3DText") this._currentObject._type = SlideTemplateObjects.TEXT3D;
					if (line == "Movie") this._currentObject._type = SlideTemplateObjects.VIDEO;
					if (line == "Cube") this._currentObject._type = SlideTemplateObjects.CUBE;
				}
				//filename
				else if (objectStep == 1)
				{
					this._currentObject._name = line;
				}
				//coordonnee x
				else if (objectStep == 2)
				{
					this._currentObject._xPos = int.Parse(line);
				}
				//coordonnee y
				else if (objectStep == 3)
				{
					int y = int.Parse(line);
					// Maps y from a 768-row frame into a band of height 1024/ratio centered
					// vertically. With ratio 16/9: yheight 576, ymargin 96, and y 384 gives ynew
					// 288 and _yPos 384. With ratio 4/3 the value is unchanged.
					int yheight = (int)(1024/this._ratio);
					int ymargin = (768 - yheight) / 2;
					int ynew = y * yheight / 768;
					this._currentObject._yPos = ymargin + ynew;
				}
				//scale
				else if (objectStep == 4)
				{
					// A fresh NumberFormatInfo uses '.' as the decimal separator, so the scale
					// parses the same in any current culture.
					System.Globalization.NumberFormatInfo usNumberFormat =
						new System.Globalization.NumberFormatInfo();
					usNumberFormat.NumberGroupSeparator = ".";
					this._currentObject._scale = float.Parse(line, usNumberFormat);
				}

				// The last object's scale falls on step N*5+2; with 2 objects, step 12 ends the
				// template and the reset to -1 makes the next line a name.
				if (this._step == this._currentObjectsNumber * 5 + 2)
					this._step = -1;
			}

			
			this._step++;
		}

		public void Parse()
		{
			this._listItems.Clear();

			this._step = 0;
			this._current = null;
			this._currentObject = null;

			try
			{
				string line;
			
				//Pass the file path and file name to the StreamReader constructor
				string path = GeneralTool.GetAppDir() + PATH + DEFAULT_FILENAME;

				StreamReader sr = new StreamReader(path);

				//Read the first line of text
				line = sr.ReadLine();
				
				//Continue to read until you reach end of file
				while (line != null)
				{
					this.checkLine(line);

					//Read the next line
					line = sr.ReadLine();
				}

				//dernier template
				if (this._currentObject != null)
				{
					this._current._objects.Add(this._currentObject);
				}
				if (this._current != null)
				{
					this._listItems.Add(this._current);
				}

				//close the file
				sr.Close();
			}
			catch (Exception e)
			{
				// A failure, including a bad number, is rethrown as SlideTemplateException
				// carrying only the message; Items then holds the templates completed before the
				// failing line.
				throw new SlideTemplateException(e.Message);
			}
		}
	}
}
