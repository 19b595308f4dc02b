/*
 * Wraps an existing property descriptor so that a channel property can be switched between
 * editable and read-only. The name, display name, component and property types, and all value
 * operations are forwarded to the wrapped descriptor. Only IsReadOnly is computed here, from the
 * Enabled flag, which starts out true.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace VegasTools
{
    /// <summary>
    /// For internal use only
    /// New channel property descriptor implementation based on a standard one
    /// </summary>
    class ChannelPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Descriptor that every forwarded call goes to. It is set once, in the constructor.
        /// </summary>
        private PropertyDescriptor baseProp;
        private bool _enabled = true;       

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public override string Name
        {
            get { return baseProp.Name; }
        }
        public override string DisplayName
        {
            get { return baseProp.DisplayName; }
        }
        public override bool IsReadOnly
        {
            get { return !_enabled; }
        }
        public override Type ComponentType
        {
            get { return baseProp.ComponentType; }
        }
        public override Type PropertyType
        {
            get { return baseProp.PropertyType; }
        }

        /// <summary>
        /// Passing baseProp to the base constructor also copies its name and attributes into this
        /// descriptor.
        /// </summary>
        public ChannelPropertyDescriptor(PropertyDescriptor baseProp, Attribute[] filter) : base(baseProp)
        {
            this.baseProp = baseProp;
        }
        public override bool CanResetValue(object component)
        {
            return baseProp.CanResetValue(component);
        }
        public override object GetValue(object component)
        {
            return baseProp.GetValue(component);
        }
        public override void ResetValue(object component)
        {
            baseProp.ResetValue(component);
        }
        public override void SetValue(object component, object Value)
        {
            baseProp.SetValue(component, Value);
        }
        public override bool ShouldSerializeValue(object component)
        {
            return baseProp.ShouldSerializeValue(component);
        }
    }
}
