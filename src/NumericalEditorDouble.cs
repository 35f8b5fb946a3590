/*
 * A text box that holds a double kept between MinValue and MaxValue. Typing goes through the
 * TextChanged handler, which stores in-range text as the value and otherwise puts back the last
 * accepted value. The CurrentValue setter applies the same range check, then writes the text in
 * round-trip form.
 */
using System;
using System.Windows.Forms;

namespace GUILib
{
    public class NumericalEditorDouble : TextBox
    {
        /// <summary>
        /// Last accepted value. It starts at 0, and rejected text is reverted to it.
        /// </summary>
        private double m_currentValue;
        private double m_minValue = System.Double.MinValue;
        private double m_maxValue = System.Double.MaxValue;
        
        public NumericalEditorDouble()
        {
            InitializeComponent();
        }

        public double MinValue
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

        public double MaxValue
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

        public double CurrentValue
        {
            get 
            { 
                return m_currentValue;
            }

            set
            {
                // Out-of-range or NaN values are ignored without an error, so both the value and
                // the text stay as they were.
                if (this.ValidateValue(value))
                {
                    m_currentValue = value;
                    this.Text = this.CurrentValue.ToString("R");
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
                        
            this.TextChanged += new System.EventHandler(NumericalEditorDouble_TextChanged);
            
            this.ResumeLayout(false);    

        }

       

        private void NumericalEditorDouble_TextChanged(object sender, EventArgs e)
        {
            double testDouble;
            if (this.ValidateValue(this.Text, out testDouble))
            {
                m_currentValue = testDouble;
                return;
            }
            
            // Rewriting Text re-enters this handler, which parses the round-trip string back to
            // the same value and stores it again.
            this.Text = this.m_currentValue.ToString("R");
        }


        private bool ValidateValue(String value, out double result)
        {
            result = Double.NaN;
            bool ret = Double.TryParse(value, out result);
            // A parsed NaN fails here because every comparison with NaN is false.
            return ( ret && (result >= m_minValue) && (result <= m_maxValue));
        }

    
        private bool ValidateValue(double value)
        {
            return (!Double.IsNaN(value) && (value >= m_minValue) && (value <= m_maxValue));
        }
    }
}
