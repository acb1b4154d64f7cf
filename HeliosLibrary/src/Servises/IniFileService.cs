/*
 * Converts a terminal's settings model to and from INI text using reflection. For upload,
 * GenerateIni walks the settings and places each attributed property as a 'name=value' line at a
 * fixed position in its section. It then adds the phonebook and time-profile sections and writes
 * the sections in IniSectionOrder. For download, ParseIni fills IniParsed, and UpdateTerminalData
 * walks the same model with Download set, so values are read back instead of written. During a
 * walk, SectionIndex and SettingIndex carry numbers taken from property names into the properties
 * that follow, so property order matters.
 */
using BraviRo;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace HeliosLibrary.Servises
{
	public class IniFileService
	{

		private Dictionary<string, ArrayList> Inidata { get; set; }
		private HeliosLibrary.Services.ProfileInternalModel Profiles { get; set; }
		private HeliosLibrary.Services.PbookInternalModel Pbook { get; set; }
		private int SectionIndex { get; set; }
		private int SettingIndex { get; set; }
		private bool Download { get; set; }
		private Dictionary<string, Dictionary<string, string>> IniParsed = new Dictionary<string, Dictionary<string, string>>();

		public IniFileService()
		{
			Inidata = new Dictionary<string, ArrayList>();
		}

		/// <summary>
		/// Lines are trimmed, and text before the first header or without '=' is ignored. The key
		/// and value are split at the first '=', so 'name=A=B' gives the value 'A=B'. A section is
		/// stored when the next header or the end of the text is reached; a repeated section name
		/// or key throws from Dictionary.Add.
		/// </summary>
		public void ParseIni(string iniContent)
		{
			StringReader reader = new StringReader(iniContent);
			string section_name = "";
			Dictionary<string, string> section_data = new Dictionary<string, string>();
			string singleLine = reader.ReadLine();

			while (singleLine != null)
			{
				singleLine = singleLine.Trim();
				if (singleLine.Length != 0 && singleLine[0] == '[')
				{
					if (section_name != "")
					{
						IniParsed.Add(section_name, section_data);
					}
					section_name = singleLine.Replace("[", "").Replace("]", "").Trim();
					section_data = new Dictionary<string, string>();
				}
				else if (section_name != "" && singleLine.Length != 0 && singleLine[0] != '[')
				{
					int idx = singleLine.IndexOf("=");
					if (idx != -1)
					{
						string key = singleLine.Substring(0, idx).Trim();
						string val = singleLine.Substring(idx + 1).Trim();
						// Special case for empty phone books, they contain only [pbook_n] en=0
						if (section_name.StartsWith("pbook_") && key == "en" && val == "0")
						{
							section_name = ""; // this section is ignored
						}
						section_data.Add(key, val);
					}
				}
				singleLine = reader.ReadLine();
			}

			if (section_name != "")
			{
				IniParsed.Add(section_name, section_data);
			}

		}

		/// <summary>
		/// Must follow ParseIni on the same instance. Settings missing from the parsed INI keep
		/// their current model values.
		/// </summary>
		public void UpdateTerminalData(TerminalModel term)
		{
			Reset();
			Download = true;
			modelToIni(term.Settings);
			term.Settings.Email.Template.EmailTextNotify();
		}

		/// <summary>
		/// Only DateTime, the four integer types, bool and string are converted, and for bool only
		/// '1' means true. A malformed number makes Convert throw.
		/// </summary>
		private void IniSettingToModel(ModelBase model, PropertyInfo propertyInfo, string section, string setting_name)
		{
			Dictionary<string, string> sectionData;
			if (IniParsed.ContainsKey(section))
				sectionData = IniParsed[section];
			else
				return;

			if (sectionData.ContainsKey(setting_name))
				;
			else
				return;

			string setting_value = sectionData[setting_name];

			if (propertyInfo.PropertyType == typeof(DateTime))
				propertyInfo.SetValue(model, Convert.ToDateTime(setting_value), null);

			if (propertyInfo.PropertyType == typeof(Int16))
				propertyInfo.SetValue(model, Convert.ToInt16(setting_value), null);

			if (propertyInfo.PropertyType == typeof(Int32))
				propertyInfo.SetValue(model, Convert.ToInt32(setting_value), null);

			if (propertyInfo.PropertyType == typeof(UInt16))
				propertyInfo.SetValue(model, Convert.ToUInt16(setting_value), null);

			if (propertyInfo.PropertyType == typeof(UInt32))
				propertyInfo.SetValue(model, Convert.ToUInt32(setting_value), null);

			if (propertyInfo.PropertyType == typeof(bool))
			{
				string boolText = setting_value == "1" ? "True" : "False";
				propertyInfo.SetValue(model, Convert.ToBoolean(boolText), null);
			}

			if (propertyInfo.PropertyType == typeof(string))
				propertyInfo.SetValue(model, setting_value, null);
		}
				
		/// <summary>
		/// Writes to the working directory, naming the file after the terminal with spaces removed
		/// plus 'Config.ini'. Nothing is written when GenerateIni returns an empty string after a
		/// phonebook error.
		/// </summary>
		public void SaveIniFile(TerminalModel term)
		{
			string fileName = term.Name + "Config.ini";
			fileName = fileName.Replace(" ", "");
			string iniText = GenerateIni(term);
			if (iniText == "")
				return;
			File.WriteAllText(fileName, iniText);
		}

		private void Reset()
		{
			Inidata = new Dictionary<string, ArrayList>();
		}

		/// <summary>
		/// Profiles must exist before modelToIni, because ProfileRef properties are turned into
		/// profile indexes through it during the walk.
		/// </summary>
		public string GenerateIni(TerminalModel baseModel)
		{
			Reset();
			Download = false;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			Profiles = new Services.ProfileInternalModel(baseModel);
			modelToIni(baseModel.Settings);
			try
			{
				Pbook = new Services.PbookInternalModel(baseModel, Profiles);
				Pbook.pbookToIni(Inidata);
				Profiles.timeprofilesToIni(Inidata);
			}
			catch (Exception ex)
			{
				string portStr = baseModel.Port == 80 ? "" : ":" + baseModel.Port.ToString();
				string termDescr = baseModel.IPAdress == null ? "" : " (" + baseModel.IPAdress.ToString() + portStr + ")";
				string msgText = "Error while compiling PhoneBook for terminal " + baseModel.Name + termDescr + "\n\n" +
								 "Exception message: " +
								 ex.Message +
								 "\n\n" +
								 "Please correct the configuration.\n";

				UserNotification.ShowErrorAction(new UserNotificationArgs() { Caption = "PhoneBook Compilation Error", MessageText = msgText });
				return ""; // indicate NO SUCCESS
			}

			sb.AppendLine("filever=1");

			// Numbered sections are written from 0, or from 1 for 'lock%', upward until the first
			// missing number. For example, with lock1, lock2 and lock4, only lock1 and lock2 are
			// written. Padding entries come out as blank lines.
			foreach (string InisectionType in HeliosLibrary.Models.TerminalSettings.IniSections.IniSectionOrder)
			{
				int secNumber = InisectionType == "lock%" ? 1 : 0; // locX gets numbering one higher than x (for example lock5 is the 6:th output)
				string inisection = InisectionType.Replace("%", secNumber.ToString());
				while (Inidata.ContainsKey(inisection))
				{
					var curIniBlock = Inidata[inisection];

					sb.AppendLine("");
					sb.AppendLine("[" + inisection + "]");
					foreach (var l in curIniBlock)
					{
						if (l != null) sb.AppendLine(l.ToString());
					}
					if (!InisectionType.Contains("%")) break;
					secNumber++;
					inisection = InisectionType.Replace("%", secNumber.ToString());
				}
			}
			return sb.ToString();

		}

		/// <summary>
		/// Visits the public instance properties except ID. ExtractIndex runs before each value is
		/// read, so the index it sets applies to that property and to everything inside a nested
		/// model. ProfileRef models are not recursed into; they are written as a profile index.
		/// </summary>
		private void modelToIni(ModelBase model)
		{
			var propertyInfoList = model.GetType().GetProperties(BindingFlags.SetProperty | BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public).ToList();

			var list = propertyInfoList.Where(x => x.Name != "ID");
			foreach (PropertyInfo propertyInfo in list)
			{
				bool IsIndexerProperty = propertyInfo.GetIndexParameters().Length > 0;

				if (IsIndexerProperty)
				{
					// OBS!: Skippar ev indexer-egenskaper för att slippa ev krav på typkonvertering här
				}
				else
				{
					ExtractIndex(propertyInfo.Name);
					var valObj = propertyInfo.GetValue(model, null);

					if (valObj is ModelBase
					    && !propertyInfo.Name.EndsWith("ProfileRef")
					   )
					{
						modelToIni(valObj as ModelBase);
					}
					else
					{
						ConvertValueToIni(propertyInfo, valObj, model);
					}
				}
			}
		}

		/// <summary>
		/// Ignores properties without an INIDescriptor attribute or with an empty section, and
		/// leaves pbook_ and cal_ sections to the phonebook and profile converters. Boolean text
		/// becomes 0 or 1, matched case-insensitively.
		/// </summary>
		private void ConvertValueToIni(PropertyInfo propertyInfo, object valObj, ModelBase model)
		{
			Type RelevantAttribute = typeof(INIDescriptorAttribute);
			var attr = Attribute.GetCustomAttribute(propertyInfo, RelevantAttribute) as INIDescriptorAttribute;

			if (attr == null || attr.Section == "")
				return;

			int IniIndexInSection = attr.IniIndex;
			string section        = ExpandSectionWildcard(attr.Section);
			string setting        = ExpandSettingWildcard(attr.IniName, ref IniIndexInSection);


			if(section.StartsWith("pbook_") || section.StartsWith("cal_"))
				return;

			if (Download)
			{
				IniSettingToModel(model, propertyInfo, section, setting);
				return;
			}

			ArrayList curIniBlock = new ArrayList();
			if (Inidata.ContainsKey(section))
			{
				curIniBlock = Inidata[section];
			}
			else
			{
				curIniBlock = new ArrayList();
				Inidata.Add(section, curIniBlock);
			}
				
			string valObjAsString = valObj != null ? valObj.ToString() : "";

			if (string.Compare(valObjAsString, "False", true) == 0)
				valObjAsString = "0";

			if (string.Compare(valObjAsString, "True", true) == 0)
				valObjAsString = "1";

			if (propertyInfo.Name.EndsWith("Profile"))
				return;

			if (propertyInfo.Name.EndsWith("ProfileRef"))
			{
				valObjAsString = GetTimeprofileIndex(valObj);
			}


			// Fill with empty values if array is too short
			if (IniIndexInSection >= curIniBlock.Count)
			{
				// For example, IniIndex 2 with a '%' name and SettingIndex 3 gives position 5, so
				// a two-line block is padded to six entries.
				for (int n = curIniBlock.Count; n < IniIndexInSection + 1; n++)
				{
					curIniBlock.Add("");
				}
			}

			// Assign the current 'value' to actual model position
			curIniBlock[IniIndexInSection] = setting + "=" + valObjAsString;
		}

		/// <summary>
		/// Keeps only digits and dots and joins them. 'Switch12' gives 12 and sets SectionIndex,
		/// while 'A1B2' gives 12 and sets SettingIndex. Names without digits leave both indexes
		/// unchanged.
		/// </summary>
		private void ExtractIndex(string name)
		{
			string number = string.Join(null, System.Text.RegularExpressions.Regex.Split(name, "[^.\\d]"));
			if (number.Length == 0)
				return;

			int index = Convert.ToInt32(number);
			if (name.StartsWith("Switch") || name.StartsWith("InstalledCard"))
			{
				SectionIndex = index;
				return;
			}
			SettingIndex = index;
		}

		private string ExpandSectionWildcard(string section)
		{
			// Sections other than 'lock%' use SectionIndex directly, so 'x%' with index 2 becomes
			// 'x2'.
			int secNumber = section == "lock%" ? SectionIndex + 1 : SectionIndex; // locX gets numbering one higher than x (for example lock5 is the 6:th output)
			return section.Replace("%", secNumber.ToString());
		}

		/// <summary>
		/// The same SettingIndex is added to the line position, so each numbered setting gets its
		/// own line.
		/// </summary>
		private string ExpandSettingWildcard(string setting, ref int iniIndex)
		{
			if (!setting.Contains("%"))
				return setting;

			iniIndex = iniIndex + SettingIndex;
			return setting.Replace("%", SettingIndex.ToString());
		}

		/// <summary>
		/// A value that is not a TimeProfileModel is passed on as null.
		/// </summary>
		private string GetTimeprofileIndex(object valObj)
		{
            TimeProfileModel refTimeprofileModel = valObj as TimeProfileModel;
  
            return Profiles.GetTimeprofileIndex(refTimeprofileModel).ToString();
        }

    }
}
