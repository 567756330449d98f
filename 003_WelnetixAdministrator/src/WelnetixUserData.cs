/*
 * Base for data objects that bind WinForms controls two ways to their own public properties by
 * name, using reflection. Each Bind copies the property value into the control. With init true it
 * also hooks the control's change event to write the value back and raise DataChanged. Subclasses
 * override UpdateContent, which runs just before DataChanged handlers and only when a handler is
 * attached.
 */
using System;
using System.Windows.Forms;

namespace Welnetix.Administrator 
{
    internal class WelnetixUserData
    {
        public event EventHandler DataChanged;
        protected virtual void UpdateContent() { }

        /// <summary>
        /// Call with init true once per control; a repeat adds a second handler. A later call with
        /// init false changes Text, which fires the already attached handler and writes back.
        /// </summary>
        public void Bind(TextBox tb, string dataMember, bool init)
        {
            tb.Text = GetPropertyValue(dataMember).ToString();
            if (init)
            {
                tb.TextChanged += (s, a) =>
                {
                    SetPropertyValue(dataMember, tb.Text);
                    OnDataChanged(EventArgs.Empty);
                };
            }
        }

        public void Bind(WelnetixDynamicRichTextBox rtb, string dataMember, bool init)
        {
            rtb.Text = GetPropertyValue(dataMember).ToString();
            if (init)
            {
                rtb.TextChanged += (s, a) =>
                {
                    SetPropertyValue(dataMember, rtb.Text);
                    OnDataChanged(EventArgs.Empty);
                };
            }
        }


        /// <summary>
        /// Any change of selection writes SelectedItem back as is, with no conversion unless the
        /// property is int or uint.
        /// </summary>
        public void Bind(ComboBox cb, string dataMember, bool init)
        {
            cb.SelectedItem = GetPropertyValue(dataMember);
            if (init)
            {
                cb.SelectedIndexChanged += (s, a) =>
                {
                    SetPropertyValue(dataMember, cb.SelectedItem);
                    OnDataChanged(EventArgs.Empty);
                };
            }
        }

        public void Bind(CheckBox cb, string dataMember, bool init)
        {
            // The cast throws when the property is missing or null, because GetPropertyValue then
            // returns a plain object.
            cb.Checked = (bool)GetPropertyValue(dataMember);
            if (init)
            {
                cb.CheckedChanged += (s, a) =>
                {
                    SetPropertyValue(dataMember, cb.Checked);
                    OnDataChanged(EventArgs.Empty);
                };
            }
        }


        protected void OnDataChanged(EventArgs e)
        {
            // Without subscribers UpdateContent is skipped as well as the event.
            if (DataChanged != null) 
            {
                UpdateContent();
                DataChanged(this, e); 
            }
        }

        private object GetPropertyValue(string dataMember)
        {
            Type type = this.GetType();
            // Looks up a public property by the given name; an unknown name yields null and falls
            // to the defaults below.
            System.Reflection.PropertyInfo propinfo = type.GetProperty(dataMember);
            object result = null;
            if (propinfo != null) { result = propinfo.GetValue(this, null); }

            // Default empty value if result is null
            if (result == null)
            {
                // A null string property becomes an empty string, while any other null or missing
                // property becomes a new object placeholder.
                if (propinfo != null && propinfo.PropertyType == typeof(String))
                {
                    result = String.Empty;
                }
                else
                {
                    result = new object();
                }
            }
            return result;
        }

        private void SetPropertyValue(string dataMember, object value)
        {
            WelnetixStaticClass.Execute(this, () =>
            {
                System.Reflection.PropertyInfo propinfo = this.GetType().GetProperty(dataMember);
                if (propinfo != null)
                {
                    // The raw control value is converted to the property type first; an unknown
                    // property name is silently ignored.
                    propinfo.SetValue(this, ConvertTo(propinfo.PropertyType, value), null);
                }
            });
        }

        /// <summary>
        /// Converts a value to a datatype.
        /// </summary>
        /// <param name="type">Datatype to convert to.</param>
        /// <param name="value">Value to be converted.</param>
        /// <returns>Converted object.</returns>
        private object ConvertTo(Type type, object value)
        {
            // An int or uint property receives 0 for a null value or a text that is no number, so
            // an empty control gives 0 instead of throwing.
            if (type == typeof(int))
            {
                return value == null || value is string && !int.TryParse((string)value, out _) ? 0 : Convert.ToInt32(value);
            }
            if (type == typeof(uint))
            {
                // For example, "-5" fails uint.TryParse and becomes 0, while "7" becomes 7.
                return value == null || value is string && !uint.TryParse((string)value, out _) ? (uint)0 : Convert.ToUInt32(value);
            }
            // Any other property type receives the control's value unchanged, such as a string
            // from a text box or a bool from a check box.
            return value;
        }
    }
}
