using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Behaviors {
    // for some TextBox examples, see http://www.codeproject.com/KB/WPF/wpftextboxentry.aspx
    public class TextBoxFilter : System.Windows.Interactivity.Behavior<TextBox> {
        /// <summary>
        /// Keys every filter lets through, so caret movement, Tab, Enter and Backspace keep
        /// working.
        /// </summary>
        private static readonly List<Key> ControlKeys = new List<Key> {
                                                                            Key.Back,
                                                                            Key.Delete,
                                                                            Key.Capital,
                                                                            Key.RightCtrl,
                                                                            Key.LeftCtrl,
                                                                            Key.Down,
                                                                            Key.End,
                                                                            Key.Return,
                                                                            Key.Escape,
                                                                            Key.Home,
                                                                            Key.Insert,
                                                                            Key.Left,
                                                                            Key.Next, //page down
                                                                            Key.Prior, //page up
                                                                            Key.Right,
                                                                            Key.RightShift,
                                                                            Key.LeftShift,
                                                                            Key.Tab,
                                                                            Key.Up,
                                                                            Key.RightAlt,
                                                                            Key.LeftAlt
                                                                      };

        /// <summary>
        /// AlphaNumeric is the first member, so it is the filter used when FilterType is not set.
        /// </summary>
        public enum TextBoxFilterType {
            AlphaNumeric,
            Integer,
            PositiveInteger,
            FloatingPoint,
            PositiveFloatingPoint,
        }

        #region Overridden behavior

        protected override void OnAttached() {
            // Filters on PreviewKeyDown so a key can be blocked before the text box inserts it.
            base.AssociatedObject.PreviewKeyDown += TextBoxPreviewKeyDown;
        }

        protected override void OnDetaching() {
            // Unhooks on detach so the text box no longer holds a reference to this behavior.
            base.AssociatedObject.PreviewKeyDown -= TextBoxPreviewKeyDown;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the filter type.
        /// </summary>
        public TextBoxFilterType FilterType { get; set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets a value indicating whether a key is a digit.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static bool IsDigit(Key key) {
            // Top-row digits with Shift held type symbols, so they are rejected; numpad digits
            // pass regardless of Shift.
            var isShiftKeyDown = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);

            return ((key >= Key.D0 && key <= Key.D9 && !isShiftKeyDown) || (key >= Key.NumPad0 && key <= Key.NumPad9));
        }

        /// <summary>
        /// Returns True if the text contains a decimal point.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private static bool ContainsDecimal(string text) {
            // The separator follows the localization library's UI culture, e.g. "," for de-DE.
            var decimalText = CultureManager.UICulture.NumberFormat.NumberDecimalSeparator;
            return text.Contains(decimalText);
        }

        /// <summary>
        /// Handle the text and keydown arguments for an integer input
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="key">The key.</param>
        /// <returns>true if we've handled the key, otherwise false</returns>
        private static bool HandleInteger(string text, Key key) {
            var key_handled = true;

            // Minus is allowed only while the box is empty or whitespace, which keeps a single
            // leading sign; it is checked against the whole text, not the caret position.
            if (string.IsNullOrEmpty(text.Trim()) && IsSubtract(key)) {
                key_handled = false;
            } else if (ControlKeys.Contains(key) || IsDigit(key)) {
                key_handled = false;
            }

            return key_handled;
        }

        /// <summary>
        /// Handle the text and keydown arguments for an positive integer input
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>true if we've handled the key, otherwise false</returns>
        private static bool HandlePositiveInteger(Key key) {
            // this key input must be a positive integer.  Control and digits are allowed, otherwise ignore
            return !ControlKeys.Contains(key) && !IsDigit(key);
        }

        /// <summary>
        /// Handle the text and keydown arguments for a floating point input
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="key">The key.</param>
        /// <returns>true if we've handled the key, otherwise false</returns>  
        private static bool HandleFloatingPoint(string text, Key key) {
            bool key_handled = true;

            if (string.IsNullOrEmpty(text.Trim()) && IsSubtract(key)) {
                key_handled = false;
            } else if (!ContainsDecimal(text) && IsDecimal(key)) {
                key_handled = false;
            } else if (ControlKeys.Contains(key) || IsDigit(key)) {
                key_handled = false;
            }

            return key_handled;
        }

        /// <summary>
        /// Handle the text and keydown arguments for a positive floating point input
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="key">The key.</param>
        /// <returns>true if we've handled the key, otherwise false</returns>     
        private static bool HandlePositiveFloatingPoint(string text, Key key) {
            bool key_handled = true;

            // Same as the signed case but without the minus rule, so no sign can be typed.
            if (!ContainsDecimal(text) && IsDecimal(key)) {
                key_handled = false;
            } else if (ControlKeys.Contains(key) || IsDigit(key)) {
                key_handled = false;
            }

            return key_handled;
        }
        
        /// <summary>
        /// Handle the keydown arguments for a alphanumeric input
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>true if we've handled the key, otherwise false</returns>      
        private static bool HandleAlphaNumeric(Key key) {
            // Passes digits, A–Z letters, space and control keys, and blocks everything else,
            // including punctuation and numpad operators.
            return !ControlKeys.Contains(key) && !IsDigit(key) && !key.Equals(Key.Space) && ((key < Key.A) || (key > Key.Z));
        }

        /// <summary>
        /// Event handler for PreviewKeyDown on our associated TextBox
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e) {
            // Setting Handled to true blocks the key; an unknown FilterType value leaves the event
            // untouched.
            switch (FilterType) {
                case TextBoxFilterType.AlphaNumeric:
                    e.Handled = HandleAlphaNumeric(e.Key);
                    break;
                case TextBoxFilterType.Integer:
                    // Numeric filters read the current text, so the sign and separator rules
                    // depend on what is already typed.
                    e.Handled = HandleInteger(AssociatedObject.Text, e.Key);
                    break;
                case TextBoxFilterType.PositiveInteger:
                    e.Handled = HandlePositiveInteger(e.Key);
                    break;
                case TextBoxFilterType.FloatingPoint:
                    e.Handled = HandleFloatingPoint(AssociatedObject.Text, e.Key);
                    break;
                case TextBoxFilterType.PositiveFloatingPoint:
                    e.Handled = HandlePositiveFloatingPoint(AssociatedObject.Text, e.Key);
                    break;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the key is a decimal (point).
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static bool IsDecimal(Key key) {
            // The numpad decimal key counts under every culture; the main-row period or comma
            // counts only when it matches the UI culture's separator.
            if (key.Equals(Key.Decimal)) {
                return true;
            }

            // check for period
            if (key.Equals(Key.OemPeriod) && CultureManager.UICulture.NumberFormat.NumberDecimalSeparator == ".") {
                return true;
            }

            // check for comma
            if (key.Equals(Key.OemComma) && CultureManager.UICulture.NumberFormat.NumberDecimalSeparator == ",") {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the key is a subtract.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static bool IsSubtract(Key key) {
            // Both the numpad and main-row minus keys count as a sign.
            if (key.Equals(Key.Subtract)) {
                return true;
            }

            if (key.Equals(Key.OemMinus)) {
                return true;
            }

            return false;
        }
        #endregion
    }
}
