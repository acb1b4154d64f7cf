/*
 * Holds a terminal's card reader settings: an enable flag, a switch number, plus and minus card
 * ids, and ten installed-card sub-models. Attributes on each scalar property declare its default,
 * its validation and an INIDescriptor entry under "cr". CopyData pushes this instance's values
 * into one or many targets and hands each installed card to that card's own CopyData. The
 * constructor creates all ten cards, and CopyData relies on that because it dereferences each card
 * on the source.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class CardReaderModel : BaseTerminalSettingsModel
    {
		#region INSTALLED_CARD

		[Default(false)]
		[INIDescriptor("cr", "enable", 0)]
		public bool Enabled { get; set; }

		/// <summary>
		/// Valid range is 0 to 3 inclusive at both ends, so 3 passes and 4 fails validation.
		/// </summary>
		[Default(0)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
		[INIDescriptor("cr", "associated_lock", 3)]
		public int AssociatedSwitch { get; set; }

		/// <summary>
		/// The empty string is both the default and a valid value, since the allowed length runs
		/// from 0 to 32.
		/// </summary>
		[_db_validator_cardid]
		[Default("")]		
		[StringLengthValidator(0, 32)]
		[INIDescriptor("cr", "plus_card_id", 1)]
		public string PlusCardId { get; set; }

		[_db_validator_cardid]
		[Default("")]
		[StringLengthValidator(0, 32)]
		[INIDescriptor("cr", "minus_card_id", 2)]
		public string MinusCardId { get; set; }		

		#endregion


		#region INSTALLED_CARD

		public CardReaderInstalledCardModel InstalledCard0 { get; set; }
		public CardReaderInstalledCardModel InstalledCard1 { get; set; }
		public CardReaderInstalledCardModel InstalledCard2 { get; set; }
		public CardReaderInstalledCardModel InstalledCard3 { get; set; }
		public CardReaderInstalledCardModel InstalledCard4 { get; set; }
		public CardReaderInstalledCardModel InstalledCard5 { get; set; }
		public CardReaderInstalledCardModel InstalledCard6 { get; set; }
		public CardReaderInstalledCardModel InstalledCard7 { get; set; }
		public CardReaderInstalledCardModel InstalledCard8 { get; set; }
		public CardReaderInstalledCardModel InstalledCard9 { get; set; }



		#endregion


		/// <summary>
		/// Applies the single-target overload to each target in list order; an empty list changes
		/// nothing, and a null list throws when enumerated.
		/// </summary>
		public void CopyData(List<CardReaderModel> targets)
		{
			foreach (var target in targets)
			{
				this.CopyData(target);
			}
		}

		/// <summary>
		/// Scalars are assigned directly, but the target's installed cards are not replaced: each
		/// target card keeps its own instance and receives values through the sub-model's CopyData.
		/// </summary>
		public void CopyData(CardReaderModel target)
		{

			target.Enabled = this.Enabled;
			target.AssociatedSwitch = this.AssociatedSwitch;

			target.PlusCardId = this.PlusCardId;
			target.MinusCardId = this.MinusCardId;

			this.InstalledCard0.CopyData(target.InstalledCard0);
			this.InstalledCard1.CopyData(target.InstalledCard1);
			this.InstalledCard2.CopyData(target.InstalledCard2);
			this.InstalledCard3.CopyData(target.InstalledCard3);
			this.InstalledCard4.CopyData(target.InstalledCard4);
			this.InstalledCard5.CopyData(target.InstalledCard5);
			this.InstalledCard6.CopyData(target.InstalledCard6);
			this.InstalledCard7.CopyData(target.InstalledCard7);
			this.InstalledCard8.CopyData(target.InstalledCard8);
			this.InstalledCard9.CopyData(target.InstalledCard9);
		}

		public CardReaderModel()
        {
			Enabled = false;
			AssociatedSwitch = 0;
            
			PlusCardId = "";
            MinusCardId = "";

			// Each card gets Terminal as it stands once the base constructor has run; the code
			// here does not pass on later changes to this model's Terminal.
			InstalledCard0 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal,
			};
            InstalledCard1 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard2 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard3 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard4 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard5 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard6 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard7 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard8 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};
            InstalledCard9 = new CardReaderInstalledCardModel()
			{
				Terminal = this.Terminal
			};

        }

		
    }


}
