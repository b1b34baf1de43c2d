/*
 * Provides a message-only exception for slide template errors and a field holder for one template
 * item, which defaults to TEXT at (0,0) with scale 1.
 */
using System;

namespace GalleNia
{
    class SlideTemplateException : Exception
    {
        public SlideTemplateException(string msg) : base(msg)
        {

        }
    }

    class SlideTemplateObjectItem
    {
        public SlideTemplateObjectItem()
        {
            _type = SlideTemplateObjects.TEXT;
            _name = "";
            _xPos = 0;
            _yPos = 0;
            _scale = 1f;
        }

        public SlideTemplateObjects _type;
        public string _name;
        public int _xPos;
        public int _yPos;
        public float _scale;
    }
}
