/*
 * Gathers several terminal StateModel objects into one bulk view split into nine sections: time,
 * network info, product, network statistics, phone, sniffer, card reader, display project and
 * license. Import appends states to the tracked target list. MergeValues then hands each section
 * the matching section of every target, in list order, so the section can combine them. CopyData
 * and the section setters pair each section with the same section of a target by calling that
 * section's CopyData. Remove drops a target and merges the remaining ones again.
 */
using System.Collections.Generic;
using BridaRex.Notification;
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.TerminalSettings
{
  public class BulkStateModel : BaseTerminalSettingsModel {
    /// <summary>
    /// Targets currently merged into this view. Import appends to it and Remove deletes from it,
    /// while MergeValues replaces the reference with the list it is given, so this can end up being
    /// a caller's own list.
    /// </summary>
    private List<StateModel> _Targets = new List<StateModel>();

    private BulkStateTimeModel _Time;
    [Notify]
    public BulkStateTimeModel Time {
      get { return _Time; }
      set {
        _Time = value;
        // A non-null section is paired with every tracked target via CopyData as soon as it is
        // assigned, and the getter already returns it because the field is set first. Assigning
        // null skips the loop and leaves the targets untouched.
        if (value != null) {
          foreach (StateModel target in _Targets) {
            Time.CopyData(target.Time);
          }
        }
      }
    }

    private BulkStateNetInfoModel _NetInfo;
    [Notify]
    public BulkStateNetInfoModel NetInfo {
      get { return _NetInfo; }
      set {
        // Same pattern as Time: the new section is paired with each target's NetInfo only when it
        // is not null.
        _NetInfo = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            NetInfo.CopyData(target.NetInfo);
          }
        }
      }
    }

    private BulkStateProductModel _Product;
    [Notify]
    public BulkStateProductModel Product {
      get { return _Product; }
      set {
        _Product = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            Product.CopyData(target.Product);
          }
        }
      }
    }

    private BulkStateNetStatModel _NetStat;
    [Notify]
    public BulkStateNetStatModel NetStat {
      get { return _NetStat; }
      set {
        _NetStat = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            NetStat.CopyData(target.NetStat);
          }
        }
      }
    }

    private BulkStatePhoneModel _Phone;
    [Notify]
    public BulkStatePhoneModel Phone {
      get { return _Phone; }
      set {
        _Phone = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            Phone.CopyData(target.Phone);
          }
        }
      }
    }

    private BulkStateNetSnifferModel _NetSniffer;
    [Notify]
    public BulkStateNetSnifferModel NetSniffer {
      get { return _NetSniffer; }
      set {
        _NetSniffer = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            NetSniffer.CopyData(target.NetSniffer);
          }
        }
      }
    }

    private BulkStateCardReaderModel _CardReader;
    [Notify]
    public BulkStateCardReaderModel CardReader {
      get { return _CardReader; }
      set {
        _CardReader = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            CardReader.CopyData(target.CardReader);
          }
        }
      }
    }

    private BulkStateDisplayProjectModel _DisplayProject;
    [Notify]
    public BulkStateDisplayProjectModel DisplayProject {
      get { return _DisplayProject; }
      set {
        _DisplayProject = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            DisplayProject.CopyData(target.DisplayProject);
          }
        }
      }
    }

    private BulkStateLicenseModel _License;
    [Notify]
    public BulkStateLicenseModel License {
      get { return _License; }
      set {
        _License = value;
        if (value != null) {
          foreach (StateModel target in _Targets) {
            License.CopyData(target.License);
          }
        }
      }
    }


    /// <summary>
    /// Each section takes the Terminal value the base class holds at this point. Since _Targets is
    /// still empty, the setters' CopyData loops do nothing during construction.
    /// </summary>
    public BulkStateModel() {
      Time = new BulkStateTimeModel() {
        Terminal = this.Terminal,
      };

      NetInfo = new BulkStateNetInfoModel() {
        Terminal = this.Terminal,
      };

      Product = new BulkStateProductModel() {
        Terminal = this.Terminal,
      };

      NetStat = new BulkStateNetStatModel() {
        Terminal = this.Terminal,
      };

      Phone = new BulkStatePhoneModel() {
        Terminal = this.Terminal,
      };

      NetSniffer = new BulkStateNetSnifferModel() {
        Terminal = this.Terminal,
      };

      CardReader = new BulkStateCardReaderModel() {
        Terminal = this.Terminal,
      };

      DisplayProject = new BulkStateDisplayProjectModel() {
        Terminal = this.Terminal,
      };

      License = new BulkStateLicenseModel() {
        Terminal = this.Terminal,
      };

    }
    /// <summary>
    /// Applies the single-target overload to each element in order; a null sequence makes the
    /// foreach throw NullReferenceException.
    /// </summary>
    public void CopyData(IEnumerable<StateModel> targets) {
      foreach(StateModel target in targets) {
        this.CopyData(target);
      }
    }

    public void CopyData(StateModel target) {

      // Sections set to null are skipped, so only the sections still present are paired with the
      // target. The target must not be null, because its members are read for every non-null
      // section.
      if (Time != null) { Time.CopyData(target.Time); }
      if (NetInfo != null) { NetInfo.CopyData(target.NetInfo); }
      if (Product != null) { Product.CopyData(target.Product); }
      if (NetStat != null) { NetStat.CopyData(target.NetStat); }
      if (Phone != null) { Phone.CopyData(target.Phone); }
      if (NetSniffer != null) { NetSniffer.CopyData(target.NetSniffer); }
      if (CardReader != null) { CardReader.CopyData(target.CardReader); }
      if (DisplayProject != null) { DisplayProject.CopyData(target.DisplayProject); }
      if (License != null) { License.CopyData(target.License); }


    }


    /// <summary>
    /// Wraps the state in a one-element list so it goes through the same path as a batch import.
    /// </summary>
    public void Import(StateModel import) {
      Import(new List<StateModel> { import });
    }

    public void Import(List<StateModel> import) {

      // Null or empty input returns before anything changes, so the existing targets and merge are
      // kept.
      if (import == null || import.Count == 0) { return;  }

      // AddRange does not check for duplicates; importing the same state twice lists it twice, and
      // it then takes part in every merge twice.
      this._Targets.AddRange(import);
      // Re-merges the whole list, not just the new entries. For example, importing A and then B
      // merges [A] first and then [A, B].
      this.MergeValues(_Targets);

    }

    public void MergeValues(List<StateModel> collection) {
      // An empty or null list leaves both _Targets and the merged section values unchanged.
      if (collection == null || collection.Count == 0) { return; }
      // Stores the reference, not a copy, so later Import and Remove calls change that same list.
      this._Targets = collection;

      // For each section, a list is built from that section of every state in collection order and
      // handed to the section's MergeValues; with states A and B, Time.MergeValues receives
      // [A.Time, B.Time]. Each section property must be non-null here, since it is used without a
      // check.
      var tmpTime = new List<StateTimeModel>();
      foreach (StateModel model in collection) {
        tmpTime.Add(model.Time);
      }
      this.Time.MergeValues(tmpTime);
      var tmpNetInfo = new List<StateNetInfoModel>();
      foreach (StateModel model in collection) {
        tmpNetInfo.Add(model.NetInfo);
      }
      this.NetInfo.MergeValues(tmpNetInfo);
      var tmpProduct = new List<StateProductModel>();
      foreach (StateModel model in collection) {
        tmpProduct.Add(model.Product);
      }
      this.Product.MergeValues(tmpProduct);
      var tmpNetStat = new List<StateNetStatModel>();
      foreach (StateModel model in collection) {
        tmpNetStat.Add(model.NetStat);
      }
      this.NetStat.MergeValues(tmpNetStat);
      var tmpPhone = new List<StatePhoneModel>();
      foreach (StateModel model in collection) {
        tmpPhone.Add(model.Phone);
      }
      this.Phone.MergeValues(tmpPhone);
      var tmpNetSniffer = new List<StateNetSnifferModel>();
      foreach (StateModel model in collection) {
        tmpNetSniffer.Add(model.NetSniffer);
      }
      this.NetSniffer.MergeValues(tmpNetSniffer);
      var tmpCardReader = new List<StateCardReaderModel>();
      foreach (StateModel model in collection) {
        tmpCardReader.Add(model.CardReader);
      }
      this.CardReader.MergeValues(tmpCardReader);
      var tmpDisplayProject = new List<StateDisplayProjectModel>();
      foreach (StateModel model in collection) {
        tmpDisplayProject.Add(model.DisplayProject);
      }
      this.DisplayProject.MergeValues(tmpDisplayProject);
      var tmpLicense = new List<StateLicenseModel>();
      foreach (StateModel model in collection) {
        tmpLicense.Add(model.License);
      }
      this.License.MergeValues(tmpLicense);
    }

    /// <summary>
    /// Removes only the first matching entry and merges the remaining terminals again. When none
    /// remain, the merged values stay as they were.
    /// </summary>
    public void Remove(StateModel instance) {
      // If the instance is not in the list, Remove returns false and the merge below still runs
      // over the unchanged targets.
      this._Targets.Remove(instance);
      this.MergeValues(_Targets);
    }

  }
}
