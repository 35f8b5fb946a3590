/*
 * A text box that holds an int kept between MinValue and MaxValue. Edits pass through the
 * TextChanged handler, which accepts in-range text, treats empty text as 0, and otherwise restores
 * the last accepted value and moves the caret back. The CurrentValue setter checks the same range
 * before writing the text.
 */
using System;
using System.Windows.Forms;

namespace GUILib
{
    public class NumericalEditorInt : TextBox
    {
        /// <summary>
        /// Last accepted value. It starts at 0, and rejected edits are reverted to its text.
        /// </summary>
        private int m_currentValue;
        private int m_minValue = System.Int32.MinValue;
        private int m_maxValue = System.Int32.MaxValue;
        


        public NumericalEditorInt()
        {
            InitializeComponent();
        }

        public int MinValue
        {
            get 
            { 
                return m_minValue; 
            }

            set 
            { 
                m_minValue = value; 
            }
        }

        public int MaxValue
        {
            get 
            { 
                return m_maxValue; 
            }

            set 
            {
                m_maxValue = value;
            }
        }

        public int CurrentValue
        {
            get 
            { 
                return m_currentValue;
            }

            set
            {
                
                if (this.ValidateValue(value))
                {
                    m_currentValue = value;
                    this.Text = this.CurrentValue.ToString();
                }
            }
        }

         private void InitializeComponent()
        {
            this.SuspendLayout();
                        
            this.TextChanged += new System.EventHandler(NumericalEditorInt_TextChanged);
            
            this.ResumeLayout(false);    

        }

       

        private void NumericalEditorInt_TextChanged(object sender, EventArgs e)
        {
            int testInt;
            //keep cursor at location into edit 
            int textChangingMark= this.SelectionStart;
         
            // Empty text counts as 0. With MinValue 0, clearing the box stores 0 and leaves it
            // empty. With MinValue 5, the previous value's text is put back.
            if (string.IsNullOrEmpty(this.Text))
            {
                testInt = 0;
                if (this.ValidateValue(0.0))
                {
                    m_currentValue = 0;
                    return;
                }
                else
                {
                    this.Text = m_currentValue.ToString();        
                }
            }
            else
            {
                if (this.ValidateValue(Text, out testInt))
                {
                    m_currentValue = testInt;
                    return;
                }
                else
                {
                    this.Text = this.m_currentValue.ToString();
                    // Setting Text moves the caret, so it goes one place left of where it was,
                    // clamped at 0. For example, a letter typed at position 2 leaves the caret at
                    // 3, and it returns to 2.
                    this.SelectionStart = Math.Max(0, textChangingMark - 1);
                }
            }
        }


        /// <summary>
        /// Empty input maps to 0, so it passes only when 0 lies within the range.
        /// </summary>
        private bool ValidateValue(String value, out int result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = 0;
                return ((result >= m_minValue) && (result <= m_maxValue));
            }
             
            bool ret = Int32.TryParse(value, out result);
            return ( ret && (result >= m_minValue) && (result <= m_maxValue));
        }

    
        /// <summary>
        /// The int bounds widen to double exactly, so this gives the same answer as an int check.
        /// It serves the empty-text case with 0.0.
        /// </summary>
        private bool ValidateValue(double value)
        {
            return ((value >= m_minValue) && (value <= m_maxValue));
        }
    }
}
