/*
 * Arranges toggle buttons in one centred row, separated by thin sunken labels, and makes them act
 * like radio buttons. Every button's CheckedChanged goes to one handler, which unchecks the old
 * selection, keeps the selected button checked when it is clicked again, and raises ButtonClick
 * only when the selection moves. BoldText must be set before AddButtons, which passes it to each
 * new button.
 */
namespace Welnetix.Administrator

{

    using System.ComponentModel;

    using System.Drawing;

    using System.Windows.Forms;

    using System.Collections.Generic;



    [ToolboxItem(false)]

    internal class WelnetixToggleButtonGroup : TableLayoutPanel

    {

        public event System.EventHandler ButtonClick;



        private bool _boldText;

        /// <summary>
        /// Null until the first button is checked; SelectedIndex reads it without a check, so it
        /// needs a selection first.
        /// </summary>
        private WelnetixToggleButton _selectedButton;

        /// <summary>
        /// Guards the handler against re-entry, because setting Checked inside it raises
        /// CheckedChanged again.
        /// </summary>
        private bool _inProgress;

        private List<WelnetixToggleButton> _buttons;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public WelnetixToggleButton SelectedButton

        {

            get

            {

                return _selectedButton;

            }



            set

            {

                // Selection goes through Checked, so the CheckedChanged handler does the
                // bookkeeping and may raise ButtonClick.
                value.Checked = true;

            }

        }



        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public int SelectedIndex

        {

            get

            {

                return _selectedButton.GroupIndex;

            }



            set

            {

                // value must be a valid index into Buttons; AddButton's GroupIndex keeps positions
                // in step with this list.
                _buttons[value].Checked = true;

            }

        }



        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public List<WelnetixToggleButton> Buttons

        {

            get

            {

                return _buttons;

            }

        }



        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public bool BoldText

        {

            set

            {

                _boldText = value;

            }

        }



        public WelnetixToggleButtonGroup()

        {

            _boldText = true;

            _buttons = new List<WelnetixToggleButton>();

        }



        public void AddButtons(params string[] buttonTexts)

        {

            foreach (var text in buttonTexts)

            {

                var button = new WelnetixToggleButton(_boldText);

                button.Margin = new Padding(1, 0, 1, 0);



                // The first button starts with no anchor, so a lone button stays centred in its
                // cell; once a second is added, the first is anchored right so it sits against the
                // inner edge.
                if (_buttons.Count == 0)

                {

                    button.Anchor = AnchorStyles.None;

                }

                else if (_buttons.Count == 1)

                {

                    _buttons[0].Anchor = AnchorStyles.Top | AnchorStyles.Right;

                }



                button.Size = new Size(90, 24);

                button.Text = text;

                AddButton(button);

            }



            SuspendLayout();

            RowCount = 1;

            RowStyles.Clear();

            RowStyles.Add(new RowStyle());



            ColumnStyles.Clear();

            // n buttons plus n-1 separators need 2n-1 columns; for example, three buttons give
            // five columns: button, separator, button, separator, button. At least one button must
            // exist, or the count becomes -1.
            ColumnCount = (_buttons.Count * 2) - 1;

            for (int i = 0; i < ColumnCount; i++)

            {

                ColumnStyles.Add(new ColumnStyle());

            }



            // The outer columns share the spare width 50/50 and the inner ones size to content, so
            // with the first button anchored right the group gathers in the middle; with one
            // button, both settings apply to the same column.
            ColumnStyles[0].SizeType = SizeType.Percent;

            ColumnStyles[0].Width = 50;

            ColumnStyles[ColumnCount - 1].SizeType = SizeType.Percent;

            ColumnStyles[ColumnCount - 1].Width = 50;



            Dock = DockStyle.Fill;

            Padding = new Padding(0, 3, 0, 3);



            // Controls fill the single row left to right, so adding a separator before every
            // button after the first puts each in its own column.
            for (int i = 0; i < _buttons.Count; i++)

            {

                if (i != 0)

                {

                    var label = new Label();

                    label.AutoSize = true;

                    label.BorderStyle = BorderStyle.Fixed3D;

                    label.Dock = DockStyle.Left;

                    label.Margin = new Padding(1);

                    label.Size = new Size(2, 23);

                    Controls.Add(label);

                }



                Controls.Add(_buttons[i]);

            }



            // Layout stays suspended while columns and controls change; PerformLayout then applies
            // it once.
            ResumeLayout(false);

            PerformLayout();

        }



        /// <summary>
        /// GridIndex is set to the button's position in the list, which SelectedIndex relies on;
        /// this only registers the button, and AddButtons places it in the panel.
        /// </summary>
        public void AddButton(WelnetixToggleButton button)

        {

            button.GroupIndex = _buttons.Count;

            button.CheckedChanged += button_CheckedChanged;

            _buttons.Add(button);

        }



        private void button_CheckedChanged(object sender, System.EventArgs e)

        {

            if (_inProgress)

            {

                return;

            }



            bool raise = false;

            try

            {

                _inProgress = true;



                // Clicking the selected button again would uncheck it; checking it back keeps it
                // selected and raises no ButtonClick.
                if (_selectedButton == sender)

                {

                    if (!_selectedButton.Checked)

                    {

                        _selectedButton.Checked = true;

                    }

                }

                else

                {

                    if (_selectedButton != null)

                    {

                        // Unchecking the old button re-enters this handler, which returns at once
                        // because _inProgress is set.
                        _selectedButton.Checked = false;

                    }



                    _selectedButton = sender as WelnetixToggleButton;

                    raise = true;

                }

            }

            finally

            {

                _inProgress = false;

            }



            // Raised after _inProgress is cleared so ButtonClick handlers can change the selection
            // themselves; the sender is the newly selected button.
            if (raise && ButtonClick != null)

            {

                ButtonClick(_selectedButton, System.EventArgs.Empty);

            }

        }

    }

}
