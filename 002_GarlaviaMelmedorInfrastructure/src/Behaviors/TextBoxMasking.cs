/*
 * Limits what can be typed, pasted or deleted in a WPF TextBox to text that a regular expression
 * accepts, using attached properties. Setting MaskType writes a pattern for the current UI culture
 * into Mask. Each change of Mask compiles the pattern into the read-only MaskExpression property
 * and rewires the preview handlers. Each handler builds the text the box would hold after the
 * edit: the current text with the selection removed, then an insertion at the caret or a
 * one-character deletion. It cancels the edit when regex.IsMatch is false for that text. Handlers
 * are removed before they are added, so repeated mask changes leave one subscription per handler.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Garlavia.Melmedor.Infrastructure.Enums;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.Behaviors
{
    /// <summary>
    /// A behavior that mimic the Microsoft MaskedTextBox (not available in WPF)
    /// </summary>
    public static class TextBoxMasking
    {
        #region public static Regex GetMaskExpression(TextBox textBox)

        /// <summary>
        /// Gets the mask expression from a text box
        /// </summary>
        public static Regex GetMaskExpression(TextBox textBox)
        {
            // The handlers pass `sender as TextBox`, so a sender that is not a TextBox ends up
            // here as an ArgumentNullException rather than a null result.
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }
            // Null when no mask is applied, because clearing the read-only property restores its
            // registered default of null. Every handler treats null as "no filtering".
            return textBox.GetValue(MaskExpressionProperty) as Regex;
        }

        #endregion

        #region private static void SetMaskExpression(TextBox textBox, Regex regex)

        /// <summary>
        /// Sets the mask expression of a text box
        /// </summary>
        private static void SetMaskExpression(TextBox textBox, Regex regex)
        {
            // Writing must go through the key because the property is registered read-only. Only
            // this class holds the key, so other code can read MaskExpression but cannot set it.
            textBox.SetValue(MaskExpressionPropertyKey, regex);
        }

        #endregion

        #region public static DependencyProperty MaskExpressionProperty ...

        private static readonly DependencyPropertyKey MaskExpressionPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("MaskExpression", typeof(Regex), typeof(TextBoxMasking),
                                                        new FrameworkPropertyMetadata());

        /// <summary>
        /// Standard DependencyProperty for MaskExpression 
        /// </summary>
        public static readonly DependencyProperty MaskExpressionProperty = MaskExpressionPropertyKey.DependencyProperty
            ;

        #endregion

        #region mask ...

        /// <summary>
        /// Gets the mask of the textbox.
        /// </summary>
        public static string GetMask(TextBox textBox)
        {
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }

            // Mask and MaskType must agree. MaskType None with an explicit Mask such as "^\d*$"
            // throws, and so does a MaskType other than None with no Mask.
            var maskType = (MaskTypeEnum) textBox.GetValue(MaskTypeProperty);
            var mask = textBox.GetValue(MaskProperty) as string;
            if (maskType == MaskTypeEnum.None && mask != null ||
                maskType != MaskTypeEnum.None && mask == null)
            {
                throw new InvalidOperationException("Mask/MaskType incompatible");
            }


            // Reached only with None and a null mask. The result then comes from the enum's
            // GetMask extension for CurrentUICulture, not from the stored property.
            if (maskType == MaskTypeEnum.None)
            {
                // Resolución 01-02: culture de traducción.
                return maskType.GetMask(CultureInfo.CurrentUICulture);
            }
            return mask;
        }

        /// <summary>
        /// Sets the mask of the textbox.
        /// </summary>
        public static void SetMask(TextBox textBox, string mask)
        {
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }
            textBox.SetValue(MaskProperty, mask);
        }

        /// <summary>
        /// Attached mask DependencyProperty. Mask defines regex used to filter input into the textbox.
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.RegisterAttached("Mask", typeof(string), typeof(TextBoxMasking),
                                                new FrameworkPropertyMetadata(null, OnMaskChanged));

        private static void OnMaskChanged(DependencyObject dependencyObject,
                                          DependencyPropertyChangedEventArgs e)
        {
            var textBox = dependencyObject as TextBox;
            if (textBox == null)
            {
                return;
            }

            // A new value that is not a string is treated like null, which removes the mask.
            var mask = e.NewValue as string;

            // Unsubscribing first keeps one subscription per handler when the mask is replaced.
            // Removing a handler that was never added does nothing.
            textBox.PreviewTextInput -= TextBoxPreviewTextInput;
            textBox.PreviewKeyDown -= TextBoxPreviewKeyDown;
            DataObject.RemovePastingHandler(textBox, Pasting);
            DataObject.RemoveCopyingHandler(textBox, NoDragCopy);
            CommandManager.RemovePreviewExecutedHandler(textBox, NoCutting);

            if (mask == null)
            {
                // Resets both properties to their null defaults, so GetMaskExpression returns null
                // and no filtering remains.
                textBox.ClearValue(MaskProperty);
                textBox.ClearValue(MaskExpressionPropertyKey);
            }
            else
            {
                textBox.SetValue(MaskProperty, mask);
                // The Regex constructor throws ArgumentException on an invalid pattern, and that
                // exception surfaces from the property set. IgnorePatternWhitespace drops
                // unescaped spaces from the pattern, so a mask that must match a space needs "\ "
                // or "[ ]".
                SetMaskExpression(textBox,
                                  new Regex(mask,
                                            RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled));

                // Preview events run before the TextBox applies the change, so setting Handled or
                // cancelling the command blocks it.
                textBox.PreviewTextInput += TextBoxPreviewTextInput;
                textBox.PreviewKeyDown += TextBoxPreviewKeyDown;
                DataObject.AddPastingHandler(textBox, Pasting);
                // Copying is blocked only for drag-and-drop (see NoDragCopy); Cut is blocked
                // through the command preview (see NoCutting).
                DataObject.AddCopyingHandler(textBox, NoDragCopy);
                CommandManager.AddPreviewExecutedHandler(textBox, NoCutting);
            }
        }

        #endregion

        #region maskType ...

        /// <summary>
        /// Gets the type of the mask of the textbox.
        /// </summary>
        public static MaskTypeEnum GetMaskType(TextBox textBox)
        {
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }
            // Defaults to MaskTypeEnum.None, as registered below.
            return (MaskTypeEnum) textBox.GetValue(MaskTypeProperty);
        }

        /// <summary>
        /// Sets the type of the mask of the textbox.
        /// </summary>
        public static void SetMaskType(TextBox textBox, MaskTypeEnum mask)
        {
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }
            textBox.SetValue(MaskTypeProperty, mask);
        }

        /// <summary>
        /// Attached maskType DependencyProperty. MaskType defines which MaskTypeEnum is used to filter input into the textbox.
        /// </summary>
        public static readonly DependencyProperty MaskTypeProperty =
            DependencyProperty.RegisterAttached("MaskType", typeof(MaskTypeEnum), typeof(TextBoxMasking),
                                                new PropertyMetadata(MaskTypeEnum.None, OnMaskTypeChanged));

        private static void OnMaskTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Writing MaskProperty triggers OnMaskChanged, which rebuilds the regex. If GetMask
            // yields null for the new type, filtering is removed.
            var maskType = (MaskTypeEnum) e.NewValue;
            // Resolución 01-02: culture de traducción.
            textBox.SetValue(MaskProperty,
                             maskType.GetMask(CultureInfo.CurrentUICulture));
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Marking Cut handled at the preview stage stops it from executing. Every other command
        /// passes.
        /// </summary>
        private static void NoCutting(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Cut)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only drag copies are cancelled; clipboard copy still works.
        /// </summary>
        private static void NoDragCopy(object sender, DataObjectCopyingEventArgs e)
        {
            if (e.IsDragDrop)
            {
                e.CancelCommand();
            }
        }

        private static void TextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = sender as TextBox;

            var regex = GetMaskExpression(textBox);
            if (regex == null)
            {
                return;
            }

            // Example: text "12", caret at 2, typed "a" gives "12a". With mask "^\d*$" IsMatch is
            // false, so the keystroke is swallowed.
            var proposedText = GetProposedText(textBox, e.Text);

            if (!regex.IsMatch(proposedText))
            {
                e.Handled = true;
            }
        }

        private static void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;

            var regex = GetMaskExpression(textBox);
            if (regex == null)
            {
                return;
            }

            string proposedText = null;

            // Only Space and Backspace are simulated here; Backspace produces no text input for
            // PreviewTextInput to check. Any other key leaves proposedText null and passes.
            if (e.Key == Key.Space)
            {
                proposedText = GetProposedText(textBox, " ");
            }
            else if (e.Key == Key.Back)
            {
                proposedText = GetProposedTextBackspace(textBox);
            }

            // An empty proposal skips the check. Example: text "5", caret at 1, Backspace gives ""
            // and is allowed even when the mask requires a digit.
            if (!string.IsNullOrEmpty(proposedText) && !regex.IsMatch(proposedText))
            {
                e.Handled = true;
            }
        }

        private static void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            var textBox = sender as TextBox;

            var regex = GetMaskExpression(textBox);
            if (regex == null)
            {
                return;
            }

            // Only string data is validated. Any other clipboard format cancels the paste
            // outright.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var pastedText = e.DataObject.GetData(typeof(string)) as string;
                var proposedText = GetProposedText(textBox, pastedText);

                if (!regex.IsMatch(proposedText))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        #endregion

        /// <summary>
        /// With a selection, the result is just the text without the selection. Example: "abc" with
        /// "b" selected gives "ac". With no selection and the caret past position 0, the character
        /// before SelectionStart is removed: "abc" with the caret at 2 gives "ac".
        /// </summary>
        private static string GetProposedTextBackspace(TextBox textBox)
        {
            var text = GetTextWithSelectionRemoved(textBox);

            string proposedTextBackspace;

            if (textBox.SelectionStart > 0 && textBox.SelectionLength == 0)
            {
                try
                {
                    // If the index is out of range, the text stays unchanged instead of throwing.
                    proposedTextBackspace = text.Remove(textBox.SelectionStart - 1, 1);
                }
                catch
                {
                    proposedTextBackspace = text;
                }
            }
            else
            {
                return text;
            }

            return proposedTextBackspace;
        }

        /// <summary>
        /// Inserts at CaretIndex into the text after the selection is removed. Example: "12" with
        /// the caret at 1 and new text "5" gives "152".
        /// </summary>
        private static string GetProposedText(TextBox textBox, string newText)
        {
            var text = GetTextWithSelectionRemoved(textBox);
            return text.Insert(textBox.CaretIndex, newText);
        }

        private static string GetTextWithSelectionRemoved(TextBox textBox)
        {
            var text = textBox.Text;

            string textWithSelectionRemoved;
            // A failed Remove, such as a selection range outside the text, falls back to the
            // original text.
            if (textBox.SelectionStart >= 0)
            {
                try
                {
                    textWithSelectionRemoved = text.Remove(textBox.SelectionStart, textBox.SelectionLength);
                }
                catch
                {
                    textWithSelectionRemoved = text;
                }
            }
            else
            {
                return text;
            }

            return textWithSelectionRemoved;
        }
    }
}
