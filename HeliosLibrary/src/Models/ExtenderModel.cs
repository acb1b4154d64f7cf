/*
 * Models one keypad device or extender with 16 quick-dial slots. Setting ModelType picks a button
 * count and an extender flag, the button count marks which slots exist on the hardware, and
 * StartPosition numbers those slots. ButtonsCount's setter re-assigns StartPosition to itself, so
 * a type change both re-marks and renumbers the slots. SetPositions then links each used slot to
 * the Terminal's phone-book user whose BookPosition equals the slot's number, so Terminal must be
 * set before it is called.
 */
using BraviRo;
using BridaRex.Notification;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace HeliosLibrary.Models
{
	public class ExtenderModel : ModelBase, ISelectable
	{
		int _ButtonsCount;

		[Notify]
		public int ButtonsCount
		{
			get { return _ButtonsCount; }

			private set
			{
				_ButtonsCount = value;

				// Each pass clears the flag first, so only the rules below can set it, and a count
				// not listed here (such as 0) leaves every slot unused; for example, 6 marks slots
				// 1–3 and 9–11, and 2 marks slots 1–2.
				for (int i = 0; i < 16; i++)
				{
					QuickDialPositions[i].IsUsedOnDevice = false;

					if (value == 16)
						QuickDialPositions[i].IsUsedOnDevice = true;

					if (value == 8  && i < 8)
						QuickDialPositions[i].IsUsedOnDevice = true;

					if (value == 1 && i >= 2 && i <= 2)
						QuickDialPositions[i].IsUsedOnDevice = true;

					if (value == 2 && i >= 1 && i <= 2)
						QuickDialPositions[i].IsUsedOnDevice = true;

					if (value == 3  && i >= 1 && i <= 3)
						QuickDialPositions[i].IsUsedOnDevice = true;

					if (value == 6 && ((i >= 1 && i <= 3) || (i >= 9 && i <= 11)))
						QuickDialPositions[i].IsUsedOnDevice = true;

					// ModelType stores _ModelType before it sets ButtonsCount, so this check
					// already sees the new type and turns every slot off for it.
					if (ModelType == "Device9137160_C_KDE")
						QuickDialPositions[i].IsUsedOnDevice = false;

					
				}


				// Re-running the StartPosition setter renumbers the slots for the new count.
				StartPosition = StartPosition;
				
			}
		}

		string _ModelType;

		public ExtenderModel()
		{
			// The 16 slots must exist before ButtonsCount, StartPosition or SetPositions index
			// them 0–15.
			QuickDialPositions = new ObservableCollection<WrapperPhoneBookModel>();

			for (int i = 0; i < 16; i++)
				QuickDialPositions.Add(new WrapperPhoneBookModel());
			
		}

		[Notify]
		public bool IsExtender { get; private set; }

		public string ModelType
		{
			get { return _ModelType; }

			set
			{
				_ModelType = value;

				// Type strings not listed here leave ButtonsCount and IsExtender at their previous
				// values.
				switch (_ModelType)
				{
					case "Device9137111_C_E":
						ButtonsCount = 1;
						IsExtender = false;
						break;

					case "Device9137111_C_KE":
						ButtonsCount = 1;
						IsExtender = false;
						break;

					case "Device9137131_C_E":
						ButtonsCount = 3;
						IsExtender = false;
						break;

					case "Device9137131_C_KE":
						ButtonsCount = 3;
						IsExtender = false;
						break;

					case "Device9137160_C_KDE":
						ButtonsCount = 6;
						IsExtender = false;
						break;

					case "Device9137161_C_KE":
						ButtonsCount = 6;
						IsExtender = false;
						break;

					case "Device9137161_C_E":
						ButtonsCount = 6;
						IsExtender = false;
						break;


					case "Extender9135181E.":
						ButtonsCount = 8;
						IsExtender = true;
						break;

					case "Extender9135182E":
						ButtonsCount = 16;
						IsExtender = true;
						break;

					case "Extender9135310E":
						ButtonsCount = 0;
						IsExtender = true;
						break;
				}

				RaisePropertyChanged(() => ModelType);
			}

		}

		[XmlIgnore]
		public ObservableCollection<WrapperPhoneBookModel> QuickDialPositions { get; set; }

		int _StartPosition;

		[Notify]
		public int StartPosition
		{
			get { return _StartPosition; }

			set
			{
				_StartPosition = value;

				if (ButtonsCount != 0)
				{
					// Numbers count up from StartPosition + 1. With StartPosition 0: for 16
					// buttons, slots 0–7 get 9–16 and slots 8–15 get 1–8; for 6 buttons, slots
					// 9–11 get 1–3 and slots 1–3 get 4–6; for 8 buttons, slots 0–7 get 1–8. With
					// ButtonsCount 0 the existing positions are left as they are.
					int position = 1 + StartPosition;

					for (int i = 0; i < 16; i++)
					{
						QuickDialPositions[i].Position = 0;

						if (ButtonsCount == 16)
						{
							if (i < 8)
								QuickDialPositions[i].Position = position + 8;
							else
								QuickDialPositions[i].Position = position - 8;

							position++;
						}

						if (ButtonsCount == 8 && i < 8)
						{
							QuickDialPositions[i].Position = position;
							position++;
						}

						if (ButtonsCount == 1 && i >= 2 && i <= 2)
						{
							// The single-button layout gets position 1 whatever StartPosition is.
							QuickDialPositions[i].Position = 1;
							position++;
						}

						if (ButtonsCount == 2 && i >= 1 && i <= 2)
						{
							QuickDialPositions[i].Position = position;
							position++;
						}

						if (ButtonsCount == 3 && i >= 1 && i <= 3)
						{
							QuickDialPositions[i].Position = position;
							position++;
						}

						if (ButtonsCount == 6 && ((i >= 1 && i <= 3) || (i >= 9 && i <= 11)))
						{
							if (i < 6)
								QuickDialPositions[i].Position = position + 3;
							else
								QuickDialPositions[i].Position = position - 3;

							position++;
						}
					}
				}
			}
		}

		TerminalModel _Terminal;

		[Notify(Order = 1)]
		public TerminalModel Terminal
		{
			get { return _Terminal; }
			set { _Terminal = value; }
		}

		public void SetPositions()
		{
			for (int i = 0; i < 16; i++)
			{
				if (ModelType == "Device9137160_C_KDE")
					QuickDialPositions[i].IsUsedOnDevice = false;
				else
				{
					var slot = QuickDialPositions[i];

					if (slot.IsUsedOnDevice)
					{
						// Picks the first user whose BookPosition matches; users at -1 are never
						// linked, and no match leaves the slot empty.
						slot.PhoneBookUser = Terminal.PhoneBookUsers.FirstOrDefault(x => x.BookPosition != -1 && x.BookPosition == slot.Position);
					}
					else
					{
						slot.PhoneBookUser = null;
					}
				}
			}
		}

		bool _IsSelected;

		[Notify]
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				_IsSelected = value;
			}
		}
	}
}
