/*
 * Builds and reads a flat string of fields, each one followed by TAG. The Set methods append in
 * call order and the Get methods consume from the front, so a reader must call Gets in the same
 * order and with the same types as the writer's Sets. Reading past the last field gives an empty
 * string, which GetInt turns into 0 and GetBool into false.
 */
using System;

namespace GalleNia.DataHandling
{
    public class ParameterParser
    {
        public ParameterParser(string buffer)
        {
            _buffer = buffer;
        }

        public ParameterParser()
        {
            _buffer = "";
        }

        public string Buffer
        {
            get { return _buffer; }
        }

        public int GetInt()
        {
            string number = GetString();

            if (number == "")
            {
                return 0;
            }
            else
            {
                return int.Parse(number);
            }

        }

        public bool GetBool()
        {
            if (GetInt() == 0)
            {
                return false;
            }

            return true;
        }

        private const string TAG = "<][>";

        /// <summary>
        /// Returns the text before the next TAG, then removes that text and the TAG from the
        /// buffer.
        /// </summary>
        public string GetString()
        {
            int index = _buffer.IndexOf(TAG);

            if (index == -1)
            {
                return "";
            }

            string parameter = _buffer.Substring(0, index);
            _buffer = _buffer.Substring(index + TAG.Length);

            return parameter;
        }

        public string GetPath()
        {
            string path = GetString();
            path = path.Replace('/', '\\');

            return (path);
        }

        /// <summary>
        /// Reads back a value written by SetFloat as thousandths, so a stored 1234 gives 1.234.
        /// </summary>
        public float GetFloat()
        {
            int tmp = GetInt();
            float ret = (float)tmp / 1000.0f;
            return ret;
        }

        public void SetInt(int n)
        {
            _buffer = _buffer + n.ToString() + TAG;
        }

        public void SetBool(bool n)
        {
            if (n == true)
            {
                _buffer = _buffer + "1" + TAG;
            }
            else
            {
                _buffer = _buffer + "0" + TAG;
            }
        }

        public void SetString(string n)
        {
            _buffer = _buffer + n + TAG;
        }

        public void SetFloat(float n)
        {
            // The cast truncates toward zero, so 1.2345 is stored as 1234 and -0.0009 as 0.
            int tmp = (int)(n * 1000);
            _buffer = _buffer + tmp.ToString() + TAG;
        }

        private string _buffer;
    }
}
