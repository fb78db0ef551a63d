using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
    /// <summary>
    /// Base of all panel controls. Each subclass pairs a protected deserialization constructor with
    /// a GetObjectData override that calls the base first, and overrides Clone so the copy has the
    /// subclass type. Only Name is stored at this level.
    /// </summary>
    [Serializable]
    public class iLabel : ISerializable
    {
        /// <summary>
        /// The constructor runs after this initializer, so Name ends up as passed, null included.
        /// </summary>
        public string Name = "";

        public iLabel(string name)
        {
            Name = name;
        }

        protected iLabel(SerializationInfo info, StreamingContext context)
        {
            // Every derived deserialization constructor chains here, so "Name" must be present for
            // any control to load.
            Name = info.GetString("Name");
        }

        /// <summary>
        /// Each subclass must override this, or its copy becomes a plain iLabel and loses the
        /// subclass fields.
        /// </summary>
        public virtual iLabel Clone()
        {
            return new iLabel(this.Name);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
        }
    }

    /// <summary>
    /// A control that sends events; the copy gets clones of every event.
    /// </summary>
    [Serializable]
    public class iButton : iLabel, ISerializable
    {
        public List<SCEvent> Events = new List<SCEvent>();

        public iButton(string name)
            : base(name)
        {
        }

        protected iButton(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // No fallback: a stream without "Events" throws.
            Events = (List<SCEvent>)info.GetValue("Events", typeof(List<SCEvent>));
        }

        public override iLabel Clone()
        {
            iButton result = new iButton(this.Name);
            // Each event is cloned, so the copy shares neither the list nor any SCEvent.
            foreach (SCEvent cur in this.Events) result.Events.Add((SCEvent)cur.Clone());
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base keys are written first into the same SerializationInfo, so key names must stay
            // unique along the whole class chain.
            base.GetObjectData(info, context);
            info.AddValue("Events", Events);
        }
    }

    /// <summary>
    /// Up/down switch: its events are those of a button.
    /// </summary>
    [Serializable]
    public class iBlindsControl : iButton, ISerializable
    {
        public iBlindsControl(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Adds no fields, so the button constructor reads everything and GetObjectData is
        /// inherited.
        /// </summary>
        protected iBlindsControl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Overridden only so the copy stays an iBlindsControl.
        /// </summary>
        public override iLabel Clone()
        {
            iBlindsControl result = new iBlindsControl(this.Name);
            foreach (SCEvent cur in this.Events) result.Events.Add((SCEvent)cur.Clone());
            return result;
        }
    }

    /// <summary>
    /// Selection of values, each with a title.
    /// </summary>
    [Serializable]
    public class iCustomSelect : iLabel, ISerializable
    {
        public Dictionary<int, string> Values = new Dictionary<int, string>();

        public iCustomSelect(string name)
            : base(name)
        {
        }

        protected iCustomSelect(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Values = (Dictionary<int, string>)info.GetValue("Values", typeof(Dictionary<int, string>));
        }

        public override iLabel Clone()
        {
            iCustomSelect result = new iCustomSelect(this.Name);
            // Keys are ints and values immutable strings, so copying the entries gives a fully
            // independent dictionary.
            foreach (int c in this.Values.Keys) result.Values.Add(c, Values[c]);
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Values", Values);
        }
    }

    /// <summary>
    /// Slider over a value range, in StepCount steps.
    /// </summary>
    [Serializable]
    public class iCustomSlider : iLabel, ISerializable
    {
        public int MinValue;
        /// <summary>
        /// Defaults are 0..100 in 10 steps, unlike iSlider's 0..255.
        /// </summary>
        public int MaxValue = 100;
        public int StepCount = 10;

        public iCustomSlider(string name)
            : base(name)
        {
        }

        protected iCustomSlider(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // All three keys are required here, whereas iSlider falls back when its range is
            // missing.
            MinValue = info.GetInt32("MinValue");
            MaxValue = info.GetInt32("MaxValue");
            StepCount = info.GetInt32("StepCount");
        }

        public override iLabel Clone()
        {
            iCustomSlider result = new iCustomSlider(this.Name);
            result.MinValue = MinValue;
            result.MaxValue = MaxValue;
            result.StepCount = StepCount;
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("MinValue", MinValue);
            info.AddValue("MaxValue", MaxValue);
            info.AddValue("StepCount", StepCount);
        }
    }

    /// <summary>
    /// Switch between two values; it holds no events.
    /// </summary>
    [Serializable]
    public class iCustomSwitch : iLabel, ISerializable
    {
        /// <summary>
        /// Strings are exported as given, as the OnValue and OffValue attributes.
        /// </summary>
        public string OnValue = "1";
        public string OffValue = "0";

        public iCustomSwitch(string name)
            : base(name)
        {
        }

        protected iCustomSwitch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            OnValue = info.GetString("OnValue");
            OffValue = info.GetString("OffValue");
        }

        public override iLabel Clone()
        {
            iCustomSwitch result = new iCustomSwitch(this.Name);
            result.OnValue = OnValue;
            result.OffValue = OffValue;
            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OnValue", OnValue);
            info.AddValue("OffValue", OffValue);
        }
    }
}
