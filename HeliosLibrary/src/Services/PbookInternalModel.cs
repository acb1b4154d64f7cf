/*
 * Builds an in-memory map of phonebook positions for one terminal and writes it out as pbook_N
 * sections. The constructor fills it in a fixed order: configured user positions are reserved and
 * filled first, then DDA tree entries, then extra entries for zone access codes and cards, then
 * universal codes. Positions are zero-based, one less than the configured numbers. Extra entries
 * take the highest free position below a cursor that only moves downward. UserIndex maps each user
 * to one position, so deputies and access data reuse an existing entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Services
{
    class PbookInternalModel
    {
        private ProfileInternalModel Profiles;
        private Dictionary<int, PbookEntry> PbookInDevice = new Dictionary<int, PbookEntry>();
        private Dictionary<UserModel, int> UserIndex = new Dictionary<UserModel, int>();
        private int FreePosition = 998; // Last is universal code, next-last is all Users

        public PbookInternalModel(TerminalModel term, ProfileInternalModel profiles)
        {
            Profiles = profiles;
            // Example: with 100 licensed users the cursor starts at 99. If the lowest DDA key is
            // 50 (index 49), it starts at 48 instead, so extra entries stay below the DDA tree.
            FreePosition = term.Licence.NumberOfUsers - 1;
            if (term.DdaPhonebook.Count > 0)
                FreePosition = term.DdaPhonebook.Keys.Min() - 2;

            // position 0 (here 1) is all users
            foreach (PhoneBookUserModel pb_user in term.PhoneBookUsers)
            {
                // The limit is reported one-based, as FreePosition + 1. Two users configured for
                // the same position make the following Add throw.
                if (pb_user.BookPosition - 1 > FreePosition)
                    throw new Exception("Selected Phone Book position " + pb_user.BookPosition + " for user: " + pb_user.User + " is out of limit " + (FreePosition + 1).ToString() + "!");
                // Reserve the configured position so a deputy placed earlier does not take it.
                PbookInDevice.Add(pb_user.BookPosition - 1, null);
            }
            foreach (PhoneBookUserModel pb_user in term.PhoneBookUsers)
                InsertUser(pb_user.BookPosition - 1, pb_user.User);
            HandleDdaTree(term);
            HandleZoneAccess(term);
            HandleUniversalCodes(term);
        }

        /// <summary>
        /// Writes exactly MAX_PHONEBOOK_ENTRIES sections. Positions that are unused or only
        /// reserved are written from an empty PbookEntry, and a section name already present in
        /// Inidata makes Add throw.
        /// </summary>
        public void pbookToIni(Dictionary<string, System.Collections.ArrayList> Inidata)
        {
            PbookEntry NoEntry = new PbookEntry();
            for (int i = 0; i < TerminalConstants.MAX_PHONEBOOK_ENTRIES; i++)
            {
                string sectionname = "pbook_" + i.ToString();
                System.Collections.ArrayList settings = new System.Collections.ArrayList();
                Inidata.Add(sectionname, settings);
                PbookEntry entry = GetPbookEntry(i);
                if (entry != null)
                    entry.GenerateIni(settings);
                else
                    NoEntry.GenerateIni(settings);
            }
        }

        private void InsertUser(int position, UserModel user)
        {
            // The position is reserved and the user indexed before the deputy is resolved, so the
            // deputy takes another free position. A position already holding an entry throws from
            // Dictionary.Add.
            if (GetPbookEntry(position) == null)
                PbookInDevice.Remove(position);
            PbookInDevice.Add(position, null);
            if (!UserIndex.ContainsKey(user))
                UserIndex.Add(user, position);
            // UserIndex is not overwritten, so a user placed at two positions stays indexed at the
            // first one.
            PbookInDevice[position] = new PbookEntry(user, Profiles, GetDeputyIndex(user.Deputy));
        }

        public PbookEntry GetPbookEntry(int index)
        {
            if (PbookInDevice.ContainsKey(index))
                return PbookInDevice[index];
            return null;
        }

        /// <summary>
        /// Returns -1 when there is no deputy. A deputy without a position gets the highest free
        /// one and is inserted, which in turn resolves that deputy's own deputy. A chain that loops
        /// back ends, because each user is indexed before its deputy is looked up.
        /// </summary>
        public int GetDeputyIndex(UserModel deputy)
        {
            if (deputy == null)
                return -1;
            if (UserIndex.ContainsKey(deputy))
                return UserIndex[deputy];
            int position = FindFreePosition("No free Phone Book position for deputy " + deputy.FullName);
            InsertUser(position, deputy);
            return position;
        }


// Find a Phone Book position which is not yet used.
// We start at the end of the Pbook (if not part of dda tree) to minimize lower use of positions,
// thus making it easier to put the tree in another slot, if specified as such.

        private int FindFreePosition(string errtxt)
        {
            // The cursor stays on the position it returns, and the caller fills that position, so
            // the next search starts by stepping past it. Once the cursor drops below 0 it throws
            // with the caller's text.
            while (FreePosition>=0)
            {
                if (!PbookInDevice.ContainsKey(FreePosition))
                    return FreePosition;
                FreePosition--;
            }
            throw new Exception(errtxt);
        }

        private PbookEntry FreePositionEntry(string errtxt)
        {
            int position = FindFreePosition(errtxt);
            PbookEntry pbe = new PbookEntry();
            PbookInDevice.Add(position, pbe);
            return pbe;
        }

        private void HandleDdaTree(TerminalModel term)
        {
            foreach (KeyValuePair<int, PhoneBookUserModel> pair in term.DdaPhonebook)
                InsertUser(pair.Key-1, pair.Value.User);
            term.DdaPhonebook.Clear();
        }

        private void HandleZoneAccess(TerminalModel term)
        {
            foreach (WrapperParentModel<UserModel> wrapperuser in term.GetAllUsers())
            {
                UserModel user = wrapperuser.Model;
                PbookEntry pbe = null;
                // A user who already has a position reuses that entry. Any other user gets a new
                // entry only if IncludeInFile allows it.
                if (UserIndex.ContainsKey(user))
                {
                    int ix = UserIndex[user];
                    pbe = PbookInDevice[ix];
                }
                else
                {
                    if (!user.IncludeInFile())
                        continue;
                    pbe = FreePositionEntry("No free Phone Book position for zone access for user " + user.FullName);
                }
                pbe.SetAccessCodes(user.PersonalCode, user.PersonalCode2);
                // The first enabled card goes into the user's entry, and clearing pbe after each
                // card gives every further enabled card its own new entry. For example, three
                // enabled cards use the user's entry plus two extra positions.
                foreach (CardModel card in user.UserCards)
                {
                    if (card.IsEnabled)
                    {
                        if (pbe == null)
                            pbe = FreePositionEntry("No free Phone Book position for extra user cards for user " + user.FullName);
                        pbe.SetUserCard(card.Identification);
                        pbe = null;
                    }
                }
            }
        }

        private void HandleUniversalCodes(TerminalModel term)
        {
            if (term.Zone == null)
                return;
            // Each universal code takes its own free position, with only the first access code
            // set.
            foreach (string ucode in term.Zone.UniversalCodes)
            {
                int position = FindFreePosition("No free Phone Book position for Universal Code " + ucode);
                PbookEntry pbe = new PbookEntry();
                PbookInDevice.Add(position, pbe);
                pbe.SetAccessCodes(ucode, null);
            }
        }
    }
 }
