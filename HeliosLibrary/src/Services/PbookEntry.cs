/*
 * Builds one phone book entry from a user and that user's time profiles, lets access codes and a
 * card id be added afterwards, and writes every field as a key=value line into a settings list.
 */
using HeliosLibrary.Models;
using System.Collections;

namespace HeliosLibrary.Services
{
	class PbookEntry
	{
		/// <summary>
		/// Starts at 0 and becomes 1 in the user constructor, or once any non-empty code or card id
		/// is set.
		/// </summary>
		private int en=0;
		private string name="";
		private string ap="";
		private string dp="";
		private string l1p="";
		private string l2p="";
		private string cid="";
		private string n1="";
		/// <summary>
		/// Stays -1 when the entry is not built from a user.
		/// </summary>
		private int c1=-1;
		private string s1="";
		private string n2="";
		private int c2=-1;
		private string s2="";
		private string n3="";
		private int c3=-1;
		private string s3="";
		private int subst=-1;
		private string email="";
		public PbookEntry() { }
		public PbookEntry(UserModel user, ProfileInternalModel profiles, int deputyIndex)
		{
			en = 1;
			name = user.ShortName;
			ap = user.ActivationCode;
			dp = user.DeActivationCode;
			l1p = "";
			l2p = "";
			cid = "";
			n1 = user.Phone1;
			c1 = profiles.GetTimeprofileIndex(user.Phone1TimeProfile);
			s1 = user.Phone1StationAddress;
			n2 = user.Phone2;
			c2 = profiles.GetTimeprofileIndex(user.Phone2TimeProfile);
			s2 = user.Phone2StationAddress;
			n3 = user.Phone3;
			c3 = profiles.GetTimeprofileIndex(user.Phone3TimeProfile); ;
			s3 = user.Phone3StationAddress;
			subst = deputyIndex;
			email = user.Email;
		}
		/// <summary>
		/// A null or empty argument leaves the earlier value in place, so passing only code2 keeps
		/// any l1p that was already set.
		/// </summary>
		public void SetAccessCodes(string code1, string code2)
		{
			if (!string.IsNullOrEmpty(code1))
			{
				en = 1;
				l1p = code1;
			}
			if (!string.IsNullOrEmpty(code2))
			{
				en = 1;
				l2p = code2;
			}
		}
		public void SetUserCard(string cardId)
		{
			if (!string.IsNullOrEmpty(cardId))
			{
				en = 1;
				cid = cardId;
			}
		}
		/// <summary>
		/// Appends 18 lines in a fixed order; empty strings still produce lines such as "cid="
		/// rather than being skipped.
		/// </summary>
		public void GenerateIni(ArrayList settings)
		{
			settings.Add($"en={en}");
			settings.Add($"name={name}");
			settings.Add($"ap={ap}");
			settings.Add($"dp={dp}");
			settings.Add($"l1p={l1p}");
			settings.Add($"l2p={l2p}");
			settings.Add($"cid={cid}");
			settings.Add($"n1={n1}");
			settings.Add($"c1={c1}");
			settings.Add($"s1={s1}");
			settings.Add($"n2={n2}");
			settings.Add($"c2={c2}");
			settings.Add($"s2={s2}");
			settings.Add($"n3={n3}");
			settings.Add($"c3={c3}");
			settings.Add($"s3={s3}");
			settings.Add($"subst={subst}");
			settings.Add($"email={email}");
		}
	}
}
