/*
 * Exposes the chosen item of an option-group user element as tokens: its value, its label and its
 * one-based index. State and properties are both taken from the element by type test, and
 * GetSelectedItem combines them to find the item.
 */
using System;
using System.Linq;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Tokens
{
    public class OptionGroupTokenizer : BaseTokenizer
    {
        #region Constructor

        public OptionGroupTokenizer(UserElement userElement)
        {
            this.State = userElement?.State as OptionGroupState;
            this.Properties = userElement?.Properties as OptionGroupProperties;
        }

        #endregion

        #region Properties

        public OptionGroupState State { get; }

        public OptionGroupProperties Properties { get; }

        [TokenValue("value")]
        public string Value { get { return this.GetSelectedItem()?.Value; } }

        [TokenValue("label")]
        public string Label { get { return this.GetSelectedItem()?.Label; } }

        /// <summary>
        /// Adds one to the zero-based index, so SelectedIndex 0 gives "1". With no state it also
        /// gives "1", and it is not checked against the item count.
        /// </summary>
        [TokenValue("index")]
        public string Index { get { return ((this.State?.SelectedIndex ?? 0) + 1).ToString(); } }

        #endregion

        #region Methods

        private OptionGroupItem GetSelectedItem()
        {
            if (this.State == null || this.Properties == null)
                return null;

            // An index outside 0..Count-1 yields null rather than throwing, so Value and Label
            // become null; for example, SelectedIndex 3 with three items does this.
            if (this.State.SelectedIndex >= 0 && this.State.SelectedIndex < this.Properties.Items.Count)
                return this.Properties.Items[this.State.SelectedIndex];

            return null;
        }

        #endregion
    }
}
