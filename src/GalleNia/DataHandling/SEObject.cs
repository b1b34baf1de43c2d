/*
 * Holds the editable state of one slide object (position, scale, angle, z-order, timing, start,
 * end and animation effects, a click action and a sound flag) and keeps the editor informed of
 * changes. Most property setters first call SEFile.SaveUndoState, then write the field and notify
 * the ordinary listeners. The animation effect setter notifies the separate special list instead.
 * TEffect and TClick values are copied on assignment and in the copy constructor, and each reads
 * and writes itself in a fixed field order through the current document's binary helpers.
 * Subclasses can override clone, GetIcon, updateScale and the sound check.
 */
namespace GalleNia.DataHandling
{
    using OrderedPropertyGrid;
    using GalleNia;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// The property grid selects StartEffect by default, and PropertySorter is the type converter
    /// the grid uses for this class.
    /// </summary>
    [DefaultProperty("StartEffect")]
    [TypeConverter(typeof(PropertySorter))]
    public class SEObject : SEBase
    {
        protected SEObject.TClick _clickTarget;
        private const int CURRENT_VERSION = 0;
        private int _duration;
        private SEObject.TEffect _endEffect;
        /// <summary>
        /// Tri-state: 1 means sound, 0 means none, and -1 means not yet known, which makes the
        /// HasSound getter run ComputeHasSoundFlag on the next read.
        /// </summary>
        protected int _hasSound;
        /// <summary>
        /// Ordinary listeners hear every attribute notification except AnimEffect changes, and
        /// SetListener keeps at most one here.
        /// </summary>
        private System.Collections.Generic.List<SEObjectListener> _listeners = new List<SEObjectListener>();
        /// <summary>
        /// Special listeners hear only AnimEffect changes, and they accumulate through
        /// SetListenerSpecial.
        /// </summary>
        private System.Collections.Generic.List<SEObjectListener> _listenersSpecial = new List<SEObjectListener>();
        private string _name;
        protected float _scale;
        private int _slideID;
        private SEObject.TEffect _startEffect;
        private int _startOffset;
        private int _typeID;
        private int _X;
        private int _Y;
        protected SEObject.TEffect _animEffect;
        private int _zOrder;
        private int _angle;

        /// <summary>
        /// The copy constructor fills fields directly, with no undo snapshots or listener calls,
        /// unlike internalClone, which assigns through the setters. Unless overridden, the result
        /// is a plain SEObject.
        /// </summary>
        public virtual SEObject cloneKeepID()
        {
            return new SEObject(this);
        }
        
        public SEObject(SEObject b) : base(b)
        {
            this._slideID = b._slideID;
            this._typeID = b._typeID;
            this._startOffset = b._startOffset;
            this._duration = b._duration;
            // Each effect and the click target get their own copy, so editing the copy's effect
            // fields leaves the source's unchanged.
            this._startEffect = new SEObject.TEffect(b._startEffect);
            this._endEffect = new SEObject.TEffect(b._endEffect);
            this._clickTarget = new SEObject.TClick(b._clickTarget);
            this._name = b._name;
            this._scale = b._scale;
            this._X = b._X;
            this._Y = b._Y;
            this._animEffect = new SEObject.TEffect(b._animEffect);
            this._zOrder = b._zOrder;
            this._angle = b._angle;
            // The lists are new, but the listener objects are shared, so a listener attached to
            // the source also hears changes to the copy.
            foreach (SEObjectListener listener in b._listeners)
            {
                this._listeners.Add(listener);
            }
            foreach (SEObjectListener listener2 in b._listenersSpecial)
            {
                this._listenersSpecial.Add(listener2);
            }
            this._hasSound = b._hasSound;
        }
       
        [System.ComponentModel.Browsable(false)]
        public int SlideID
        {
            get
            {
                return this._slideID;
            }
            set
            {
                this._slideID = value;
            }
        }

        public int ZOrder
        {
            get
            {
                return this._zOrder;
            }
            set
            {
                // Takes an undo snapshot on every assignment, even of an unchanged value, and
                // notifies no listeners.
                SEFile.SaveUndoState();
                this._zOrder = value;
            }
        }
        public int Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                SEFile.SaveUndoState();
                _angle = value;
                CallListeners();
            }
        }
        
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Name changes notify listeners but take no undo snapshot.
                this._name = value;
                this.CallListeners();
            }
        }

        public int StartOffset
        {
            get
            {
                return this._startOffset;
            }
            set
            {
                SEFile.SaveUndoState();
                // UpdateClickOrder receives this object, already carrying the new offset, together
                // with the old one, which is why the field is written before the call.
                int old = this._startOffset;
                this._startOffset = value;
                SEFile.UpdateClickOrder(this, old);
                this.CallListeners();
            }
        }

        public int StartOffset_internalForClickOrder
        {
            set
            {
                // Writes the offset with no undo snapshot and no UpdateClickOrder call, so setting
                // it never re-enters UpdateClickOrder; only ordinary listeners are told.
                this._startOffset = value;
                this.CallListeners();
            }
        }

        public int StartEffectID
        {
            get
            {
                // _startEffect and _endEffect are only ever set to new TEffect instances, so the
                // start and end ID getters never see null.
                return this._startEffect._type;
            }
        }

        public SEObject.TEffect StartEffect
        {
            get
            {
                // Returns the live instance, so changing its fields in place skips the undo
                // snapshot and the copy that the setter makes.
                return this._startEffect;
            }
            set
            {
                SEFile.SaveUndoState();
                // Copying keeps the caller's instance from aliasing this object's effect. A null
                // value throws here because the copy constructor reads its fields.
                this._startEffect = new SEObject.TEffect(value);
            }
        }

        public int EndEffectID
        {
            get
            {
                return this._endEffect._type;
            }
        }

        public SEObject.TEffect EndEffect
        {
            get
            {
                return this._endEffect;
            }
            set
            {
                // Same copy-on-assign rule as StartEffect; no listeners are notified.
                SEFile.SaveUndoState();
                this._endEffect = new SEObject.TEffect(value);
            }
        }

        public SEObject.TClick ClickTarget
        {
            get
            {
                return this._clickTarget;
            }
            set
            {
                // The click target is copied too, so later edits to the passed TClick do not reach
                // this object.
                SEFile.SaveUndoState();
                this._clickTarget = new SEObject.TClick(value);
            }
        }

        public int AnimEffectID
        {
            get
            {
                return this._animEffect._type;
            }
        }

        public SEObject.TEffect AnimEffect
        {
            get
            {
                return this._animEffect;
            }
            set
            {
                // Unlike the start and end effect setters, this one notifies the special listener
                // list and not the ordinary one.
                SEFile.SaveUndoState();
                this._animEffect = new SEObject.TEffect(value);
                this.CallListenersSpecial();
            }
        }

        public int Duration
        {
            get
            {
                return this._duration;
            }
            set
            {
                // Duration, like TypeID, is written with no undo snapshot and no notification.
                this._duration = value;
            }
        }

        public int TypeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        public float Scale
        {
            get
            {
                return this._scale;
            }
            set
            {
                // Undo is saved only for a real change, so reassigning the same scale adds no
                // snapshot, yet updateScale and the listeners still run, in that order.
                if (_scale != value)
                    SEFile.SaveUndoState();
                this._scale = value;
                this.updateScale();
                this.CallListeners();
            }
        }
        
        public int X
        {
            get
            {
                return this._X;
            }
            set
            {
                // Same changed-value check as Scale before the undo snapshot.
                if (_X != value)
                    SEFile.SaveUndoState();
                this._X = value;
                this.CallListeners();
            }
        }

        public int Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                // Y is written and listeners are notified, but no undo snapshot is taken.
                this._Y = value;
                this.CallListeners();
            }
        }

        /// <summary>
        /// The base object reports no sound; an override decides the 1 or 0 value when HasSound
        /// finds -1.
        /// </summary>
        protected virtual void ComputeHasSoundFlag()
        {
            _hasSound = 0;
        }

        public bool HasSound
        {
            get
            {
                // Example: after HasSoundInt = -1, the next read calls ComputeHasSoundFlag, which
                // sets 0 here, so the read returns false. Any value other than 1 reads as false.
                if (_hasSound == -1)
                    ComputeHasSoundFlag();
                return (_hasSound == 1);
            }
            set
            {
                if (value)
                    _hasSound = 1;
                else
                    _hasSound = 0;
            }
        }

        /// <summary>
        /// Writes the raw tri-state value, including -1 to force a recompute; internalClone uses it
        /// to copy the flag without triggering the computation.
        /// </summary>
        public int HasSoundInt
        {
            set
            {
                _hasSound = value;
            }
        }

        /// <summary>
        /// Defaults are "untitled", scale 1, position 0,0, default effects, click target 0, z-order
        /// 50000 and no sound; angle, start offset and duration stay 0.
        /// </summary>
        public SEObject(int id, int version) : base(id, version)
        {
            this._slideID = 0;
            this._typeID = 0;
            this._name = "untitled";
            this._scale = 1.0f;
            this._X = 0;
            this._Y = 0;
            this._startEffect = new SEObject.TEffect();
            this._endEffect = new SEObject.TEffect();
            this._animEffect = new SEObject.TEffect();
            this._clickTarget = new SEObject.TClick();
            this._zOrder = 50000;
            this._hasSound = 0;
        }

        /// <summary>
        /// Same defaults as the constructor above, with version 0 passed to SEBase.
        /// </summary>
        public SEObject(int id) : base(id, 0)
        {
            this._slideID = 0;
            this._typeID = 0;
            this._name = "untitled";
            this._scale = 1.0f;
            this._X = 0;
            this._Y = 0;
            this._startEffect = new SEObject.TEffect();
            this._endEffect = new SEObject.TEffect();
            this._animEffect = new SEObject.TEffect();
            this._clickTarget = new SEObject.TClick();
            this._zOrder = 50000;
            this._hasSound = 0;
        }

        public void SetListener(SEObjectListener listener)
        {
            // Replaces rather than adds: any earlier listener is dropped, and passing null leaves
            // none.
            this._listeners.Clear();
            if (listener != null)
            {
                this._listeners.Add(listener);
            }
        }

        public void SetListenerSpecial(SEObjectListener listener)
        {
            // Appends without a duplicate check, so a listener added twice is called twice per
            // change; RemoveListenerSpecial drops only one occurrence per call.
            if (listener != null)
            {
                this._listenersSpecial.Add(listener);
            }
        }

        public void RemoveListenerSpecial(SEObjectListener listener)
        {
            this._listenersSpecial.Remove(listener);
        }

        protected void CallListeners()
        {
            // A listener must not change this list from OnAttributeChange, because modifying a
            // List during foreach throws InvalidOperationException; the same holds for the special
            // list.
            foreach (SEObjectListener listener in this._listeners)
            {
                listener.OnAttributeChange(this);
            }
        }

        protected void CallListenersSpecial()
        {
            foreach (SEObjectListener listener in this._listenersSpecial)
            {
                listener.OnAttributeChange(this);
            }
        }

        protected override void NewParameters()
        {
            // Parameter changes are reported to the ordinary listeners only.
            this.CallListeners();
        }

        public virtual SEObject clone()
        {
            // Returns null here; internalClone fills a given object, so an override can create the
            // instance and pass it there.
            return null;
        }
        
        protected virtual void internalClone(SEObject o)
        {
            // Assigning through the public setters means that on o this takes several undo
            // snapshots, runs UpdateClickOrder for the offset and fires o's ordinary and special
            // listeners. The SlideID, TypeID and Duration setters do none of this. The effect
            // copies made here are copied again by the setters.
            o.SlideID = this._slideID;
            o.TypeID = this._typeID;
            o.StartOffset = this._startOffset;
            o.Duration = this._duration;
            o.StartEffect = new SEObject.TEffect(this._startEffect);
            o.EndEffect = new SEObject.TEffect(this._endEffect);
            o.ClickTarget = new SEObject.TClick(this._clickTarget);
            o.Name = this._name;
            o.Scale = this._scale;
            o.X = this._X;
            o.Y = this._Y;
            o.AnimEffect = new SEObject.TEffect(this._animEffect);
            o.ZOrder = this._zOrder;
            o.Angle = this._angle;
            // Copying the raw value keeps an unknown (-1) flag unknown on the clone instead of
            // computing it.
            o.HasSoundInt = this._hasSound;
        }

        public virtual Image GetIcon()
        {
            // The base class has no icon and returns null.
            return null;
        }

        /// <summary>
        /// Empty hook that the Scale setter calls after storing the new value and before notifying
        /// listeners.
        /// </summary>
        protected virtual void updateScale()
        {
        }

        public virtual string Dump()
        {
            // Builds one label-and-value line per field. TEffect defines only ToString(Color), so
            // the effect lines use object.ToString and show the type name. The click target, X, Y
            // and z-order are not included.
            string str = "";
            str = str + "SEObject dump\n";
            str = str + "ID: " + this.ID + "\n";
            str = str + "Slide ID: " + this._slideID + "\n";
            str = str + "Start Effect: " + this._startEffect + "\n";
            str = str + "End Effect: " + this._endEffect + "\n";
            str = str + "Anim Effect: " + this._animEffect + "\n";
            str = str + "Start Offset: " + this._startOffset + "\n";
            str = str + "Duration: " + this._duration + "\n";
            str = str + "Name: " + this._name + "\n";
            str = str + "Scale: " + this._scale + "\n";
            str = str + "Angle: " + this._angle + "\n";
            str = str + "Type: " + this._typeID + "\n";
            str = str + "Has Sound: " + this._hasSound + "\n";
            str = str + "Parameters: " + this._parameters + "\n";
            List<string> mediaList = this.GetMediaList();
            str = str + "Media List:\n";
            // Each entry of the media list gets its own line, and an empty list leaves just the
            // header.
            foreach (string mediaFilename in mediaList)
            {
                str = str + mediaFilename + "\n";
            }
            return str;
        }

        /// <summary>
        /// TypeID values of the media objects.
        /// </summary>
        public enum SE_OBJECT_TYPE
        {
            MOVIE = 1,
            IMAGE = 2
        }

        public class TClick
        {
            /// <summary>
            /// Values of _target, in the order of the ClickEditor list; 0 is no action.
            /// </summary>
            public const int CLICK_BLANK = 1;
            public const int CLICK_SELF = 2;
            public const int SCRIPT = 3;
            public const int SLIDE = 4;

            public int _target;
            /// <summary>
            /// Text paired with the target, empty by default.
            /// </summary>
            public string _url;

            public TClick()
            {
                this._target = 0;
                this._url = "";
            }

            public TClick(SEObject.TClick e)
            {
                this._target = e._target;
                this._url = e._url;
            }

            public override string ToString()
            {
                string str = "";
                // Example: target 4 with url "abc" gives "4|abc", and a default TClick gives "0|".
                str = str + this._target + "|" + this._url;
                return str;
            }

            public void Load(BinaryReader br)
            {
                // Reads in the same order Save writes (the int target, then the string) through
                // the current document's helpers, so both depend on the same open document.
                _target = MainForm.Instance().getCurrentDoc().ReadInt(br);
                _url = MainForm.Instance().getCurrentDoc().ReadString(br);
            }

            public void Save(BinaryWriter bw)
            {
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _target);
                MainForm.Instance().getCurrentDoc().WriteString(bw, this._url);
            }
        }

        public class TEffect
        {
            public bool _showColor;
            public bool _showAmplitude;
            public bool _showAsSpeed;
            public bool _customColor;
            public bool _useDuration;
            public System.Drawing.Color _color;
            public int _durationOrSpeed;
            public int _type;
            public int _amplitude;

            public bool _showProperties;

            /// <summary>
            /// Defaults are type 0, opaque white, amplitude 100 and duration 0, with _useDuration
            /// and _showProperties on and the other flags off.
            /// </summary>
            public TEffect()
            {
                this._type = 0;
                this._showColor = false;
                this._color = Color.White;
                this._showAmplitude = false;
                this._amplitude = 100;
                this._durationOrSpeed = 0;
                this._showAsSpeed = false;
                this._customColor = false;
                this._useDuration = true;
                this._showProperties = true;
            }

            public TEffect(SEObject.TEffect e)
            {
                this._type = e._type;
                this._showColor = e._showColor;
                this._color = e._color;
                this._showAmplitude = e._showAmplitude;
                this._amplitude = e._amplitude;
                this._durationOrSpeed = e._durationOrSpeed;
                this._showAsSpeed = e._showAsSpeed;
                this._customColor = e._customColor;
                this._useDuration = e._useDuration;
                this._showProperties = e._showProperties;
            }

            public string ToString(Color c)
            {
                string str = "";
                str += this._type + "|";
                // The passed colour is used unless this effect has a custom colour or c is fully
                // transparent. Example: type 5, no custom colour, c opaque red, amplitude 100 and
                // duration 0 give "5|255|0|0|100|0"; with c = Color.Empty (alpha 0), the effect's
                // own white gives "5|255|255|255|100|0".
                if ((!this._customColor) && (c.A != 0))
                {
                    str += c.R + "|" + c.G + "|" + c.B + "|";
                }
                else
                {
                    str += this._color.R + "|" + this._color.G + "|" + this._color.B + "|";
                }
                str += this._amplitude.ToString() + "|";
                str += this._durationOrSpeed;
                return str;
            }

            public void Load(BinaryReader br)
            {
                // The field order must match Save exactly: showColor, red, green, blue,
                // showAmplitude, amplitude, durationOrSpeed, showAsSpeed, customColor,
                // useDuration, showProperties. _type is neither read nor written here.
                _showColor = MainForm.Instance().getCurrentDoc().ReadBool(br);
                int r = MainForm.Instance().getCurrentDoc().ReadInt(br);
                int g = MainForm.Instance().getCurrentDoc().ReadInt(br);
                int b = MainForm.Instance().getCurrentDoc().ReadInt(br);
                // Color.FromArgb with three components makes the colour opaque, and it throws
                // ArgumentException if any value read is outside 0 to 255; alpha is never stored.
                _color = Color.FromArgb(r, g, b);
                _showAmplitude = MainForm.Instance().getCurrentDoc().ReadBool(br);
                _amplitude = MainForm.Instance().getCurrentDoc().ReadInt(br);
                _durationOrSpeed = MainForm.Instance().getCurrentDoc().ReadInt(br);
                _showAsSpeed = MainForm.Instance().getCurrentDoc().ReadBool(br);
                _customColor = MainForm.Instance().getCurrentDoc().ReadBool(br);
                _useDuration = MainForm.Instance().getCurrentDoc().ReadBool(br);
                _showProperties = MainForm.Instance().getCurrentDoc().ReadBool(br);
            }

            public void Save(BinaryWriter bw)
            {
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _showColor);
                // Each colour channel is written as a separate int, matching the three ReadInt
                // calls in Load.
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _color.R);
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _color.G);
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _color.B);
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _showAmplitude);
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _amplitude);
                MainForm.Instance().getCurrentDoc().WriteInt(bw, _durationOrSpeed);
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _showAsSpeed);
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _customColor);
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _useDuration);
                MainForm.Instance().getCurrentDoc().WriteBool(bw, _showProperties);
            }
        }
    }
}
