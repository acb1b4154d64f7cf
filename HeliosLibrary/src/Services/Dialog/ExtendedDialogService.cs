/*
 * Builds the dialog lookup that DialogService uses. GetDialogs takes the dictionary from the base
 * class and adds one entry per dialog. Each entry is keyed by a FacadeBase.Path string and holds a
 * DialogSettingsProvider whose two type arguments pair a host type with its view-model type. The
 * constructor arguments vary by entry: a title from BLL.Resources.Strings, sometimes the
 * PleaseFixFollowingErrors string, and sometimes a MessageBoxButton value. Dictionary.Add throws
 * ArgumentException on a repeated key, so every key added here must differ from the others and
 * from every key the base already supplied.
 */
using BraviRo;
using BraviRo.Services.Dialog;
using System;
using System.Collections.Generic;
using System.Resources;
using HeliosLibrary.Facade;
using HeliosLibrary.Models;
using HeliosLibrary.Services.Validation;
using HeliosLibrary.Services.ViewSecurity;
using HeliosLibrary.ViewModels;
using HeliosLibrary.ViewModels.FreeFormCode;
using HeliosLibrary.ViewModels.Integration;
using HeliosLibrary.ViewModels.LDAP;
using HeliosLibrary.ViewModels.MasterData;
using HeliosLibrary.ViewModels.MasterData.UnitIDs;
using HeliosLibrary.ViewModels.Messaging;
using HeliosLibrary.ViewModels.Messaging.Login;
using HeliosLibrary.ViewModels.MobileDevice;
using HeliosLibrary.ViewModels.Prompts;
using HeliosLibrary.ViewModels.Security;
using HeliosLibrary.ViewModels.ServerSetting;
using HeliosLibrary.ViewModels.ServerSetting.MapData;
using HeliosLibrary.ViewModels.ServerSetting.SearchData;
using HeliosLibrary.ViewModels.SiteEnvironment;
using HeliosLibrary.ViewModels.Terminal;
using HeliosLibrary.ViewModels.Terminal.TouchFree;
using HeliosLibrary.ViewModels.TimeProfile;
using HeliosLibrary.Views;
using HeliosLibrary.Views.FreeFormCode;
using HeliosLibrary.Views.Integration;
using HeliosLibrary.Views.LDAP;
using HeliosLibrary.Views.MasterData;
using HeliosLibrary.Views.MasterData.UnitIDs;
using HeliosLibrary.Views.Messaging;
using HeliosLibrary.Views.Messaging.Login;
using HeliosLibrary.Views.MobileDevice;
using HeliosLibrary.Views.Prompts;
using HeliosLibrary.Views.Security;
using HeliosLibrary.Views.ServerSetting;
using HeliosLibrary.Views.ServerSetting.MapData;
using HeliosLibrary.Views.ServerSetting.SearchData;
using HeliosLibrary.Views.SiteEnvironment;
using HeliosLibrary.Views.Terminal;
using HeliosLibrary.Views.Terminal.TouchFree;
using HeliosLibrary.Views.TimeProfile;
 
namespace HeliosLibrary.Services.Dialog
{
    /// <summary>
    /// Extended dialog service
    /// </summary>
    public class ExtendedDialogService : DialogService
    {
        /// <summary>
        /// Gets Dialog instances
        /// </summary>
        /// <returns>Extended settings providers instances</returns>
        protected override Dictionary<string, DialogSettings> GetDialogs()
        {
            // Starts from the dictionary the base class builds, so its dialogs stay registered,
            // and every Add below writes into that same instance. If the base already held a key
            // equal to, say, FacadeBase.Path.Group.Integration.ViewModel.DllLoader, the Add for
            // that key would throw ArgumentException and the override would return nothing.
            var result = base.GetDialogs();
 
            //------------I N T E G R A T I O N------------//
            result.Add(FacadeBase.Path.Group.Integration.ViewModel.SoftwareHouseSetting, new DialogSettingsProvider<SoftwareHouseSettingHost, SoftwareHouseSettingVM>(BLL.Resources.Strings.Integration, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Uses the parameterless constructor, so unlike the entry above it passes no title or
            // message string.
            result.Add(FacadeBase.Path.Group.Integration.ViewModel.DllLoader, new DialogSettingsProvider<DllLoaderHost, DllLoaderVM>());
 
            //------------Login------------//
            result.Add(FacadeBase.Path.Group.Security.ViewModel.Role, new DialogSettingsProvider<RoleHost, RoleVM>(BLL.Resources.Strings.Roles, Wpf.Controls.MessageBoxButton.OK));
            // Registered under the MasterData path group although it sits among the Security keys;
            // lookup depends only on the key string, not on the section heading.
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.User, new DialogSettingsProvider<UserHost, UserVM>(BLL.Resources.Strings.Users, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Reuses UserVM from the entry above with a different host type, so two keys open the
            // same view-model type inside different hosts.
            result.Add(FacadeBase.Path.Group.Security.ViewModel.CreateUser, new DialogSettingsProvider<CreateUserHost, UserVM>(BLL.Resources.Strings.CreateUser));
            // A Terminal-group key placed beside the user dialogs; it passes
            // PleaseFixFollowingErrors as the second argument, like the User entry.
            result.Add(FacadeBase.Path.Group.Terminal.ViewModel.UserTerminalSetting, new DialogSettingsProvider<UserTerminalSettingHost, UserTerminalSettingVM>(BLL.Resources.Strings.UserSetting, BLL.Resources.Strings.PleaseFixFollowingErrors));
 
            // Uses the same title-plus-PleaseFixFollowingErrors overload as the Integration and
            // User entries.
            result.Add(FacadeBase.Path.Group.Security.ViewModel.UserGroup, new DialogSettingsProvider<UserGroupHost, UserGroupVM>(BLL.Resources.Strings.UserGroups, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Picks the overload that takes a MessageBoxButton, here OK, instead of a second
            // string.
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.Department, new DialogSettingsProvider<DepartmentHost, DepartmentVM>(BLL.Resources.Strings.Departments,Wpf.Controls.MessageBoxButton.OK));
            // Security.ViewModel.Department is a separate key from the MasterData Department key
            // above and maps to different host and view-model types. Both entries can exist only
            // while the two paths resolve to different strings.
            result.Add(FacadeBase.Path.Group.Security.ViewModel.Department, new DialogSettingsProvider<UserDepartmentHost, UserDepartmentVM>(BLL.Resources.Strings.UserDepartments));
  
            // Companies use the title-plus-PleaseFixFollowingErrors overload.
            result.Add(FacadeBase.Path.Group.Security.ViewModel.Company, new DialogSettingsProvider<UserCompanyHost, UserCompanyVM>(BLL.Resources.Strings.Companies, BLL.Resources.Strings.PleaseFixFollowingErrors));
 
            // DateFormat and TimeZone are MasterData keys, while UserStatus below is a Security
            // key; all three pass only a title.
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.DateFormat, new DialogSettingsProvider<UserDateFormatHost, UserDateFormatVM>(BLL.Resources.Strings.DateFormats));
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.TimeZone, new DialogSettingsProvider<UserTimeZoneHost, UserTimeZoneVM>(BLL.Resources.Strings.TimeZones));
            result.Add(FacadeBase.Path.Group.Security.ViewModel.UserStatus, new DialogSettingsProvider<UserStatusHost, UserStatusVM>(BLL.Resources.Strings.UserStatus));
 
            //------------E M A I L  &  T W I T T E R------------//
            result.Add(FacadeBase.Path.Group.Messaging.ViewModel.SmtpSetting, new DialogSettingsProvider<SmtpSettingHost, SmtpSettingVM>(BLL.Resources.Strings.Smtp, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Mirrors the SMTP entry above: a title plus the PleaseFixFollowingErrors string.
            result.Add(FacadeBase.Path.Group.Messaging.ViewModel.Pop3Setting, new DialogSettingsProvider<Pop3SettingHost, Pop3SettingVM>(BLL.Resources.Strings.Pop3, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Twitter settings pass only a title, with no second string.
            result.Add(FacadeBase.Path.Group.Messaging.ViewModel.TwitterSetting, new DialogSettingsProvider<TwitterSettingHost, TwitterSettingVM>(BLL.Resources.Strings.Twitter));
 
            //------------L D A P------------//
            result.Add(FacadeBase.Path.Group.LDAP.ViewModel.Property, new DialogSettingsProvider<LDAPAttributeHost, LDAPAttributeVM>(BLL.Resources.Strings.LDAPProperties, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // Takes only a title, unlike the LDAP property dialog above, which also passes
            // PleaseFixFollowingErrors.
            result.Add(FacadeBase.Path.Group.LDAP.ViewModel.Setting, new DialogSettingsProvider<LDAPSettingHost, LDAPSettingVM>(BLL.Resources.Strings.LDAPSetting));
 
            //------------Site Environment------------//
            result.Add(FacadeBase.Path.Group.Security.ViewModel.SiteEnvironment, new DialogSettingsProvider<UserDevicesPermitHost, UserDevicesPermitVM>(BLL.Resources.Strings.DevicePermit));
 
            //------------Time Profile ------------//
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.Day, new DialogSettingsProvider<DayHost, DayVM>(BLL.Resources.Strings.Days));
            // Every Time Profile entry uses the single-title constructor; the key expressions
            // differ only in their last segment under TimeProfile.ViewModel.
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.Event, new DialogSettingsProvider<EventHost, EventVM>(BLL.Resources.Strings.Events));
            // The Exception key maps to the CycleException host and view model, not to types named
            // after the key.
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.Exception, new DialogSettingsProvider<CycleExceptionHost, CycleExceptionVM>(BLL.Resources.Strings.Exceptions));
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.Time, new DialogSettingsProvider<UserTimeHost, UserTimeVM>(BLL.Resources.Strings.Times));
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.Cycle, new DialogSettingsProvider<CycleHost, CycleVM>(BLL.Resources.Strings.TimeProfile));
            // The DayProfile dialog is titled with the DefineTimeFrame string rather than a Days
            // or DayProfile title.
            result.Add(FacadeBase.Path.Group.TimeProfile.ViewModel.DayProfile, new DialogSettingsProvider<DayProfileHost, DayProfileVM>(BLL.Resources.Strings.DefineTimeFrame));
 
            //------------Server Settings------------//
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.LogManagement, new DialogSettingsProvider<LogManagementHost, LogManagementVM>(BLL.Resources.Strings.ManageLogs, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // License management passes only its title.
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.LicenseManagement, new DialogSettingsProvider<LicenseManagementHost, LicenseManagementVM>(BLL.Resources.Strings.License));
            // AppSetting is keyed under the Messaging group although it is added in the Server
            // Settings section. Moving the line between sections changes nothing, because only the
            // key matters.
            result.Add(FacadeBase.Path.Group.Messaging.ViewModel.AppSetting, new DialogSettingsProvider<AppSettingHost, AppSettingVM>(BLL.Resources.Strings.AppSetting));
            // The ServerSetting Device key opens the FreeFormCode host and view model, with an OK
            // button set instead of a second string.
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.Device, new DialogSettingsProvider<FreeFormCodeHost, FreeFormCodeVM>(BLL.Resources.Strings.Devices, Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.BackupRestore, new DialogSettingsProvider<BackupRestoreHost, BackupRestoreVM>(BLL.Resources.Strings.BackupRestore));
 
            // ServerSetting and Installation each take only their title string.
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.ServerSetting, new DialogSettingsProvider<ServerSettingHost, ServerSettingVM>(BLL.Resources.Strings.ServerSetting));
            result.Add(FacadeBase.Path.Group.ServerSetting.ViewModel.Installation, new DialogSettingsProvider<InstallationHost, InstallationVM>(BLL.Resources.Strings.Installation));
 
            //-----------Free Form Code-----------//
            result.Add(FacadeBase.Path.Group.MasterData.FreeFormCode.ViewModel.CollectionType, new DialogSettingsProvider<CollectionTypeHost, CollectionTypeVM>(BLL.Resources.Strings.CollectionTypeList, "", Wpf.Controls.MessageBoxButton.OK));   
 
            //-----------Vehicle-----------//
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.VehicleRegion , new DialogSettingsProvider<UnitVehicleRegionHost, UnitVehicleRegionVM>(BLL.Resources.Strings.VehicleRegions, "", Wpf.Controls.MessageBoxButton.OK));
 
            //-----------Mobile Device-----------//
            result.Add(FacadeBase.Path.Group.Security.ViewModel.MobileDevicePermit,new DialogSettingsProvider<MobileDevicePermitHost,MobileDevicePermitVM>(BLL.Resources.Strings.MobileSetting));
            // The rejection-note key comes from the MasterData group, while the mobile permit
            // above uses the Security group.
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.MobileDeviceRejectionNote, new DialogSettingsProvider<UserMobileDeviceRejectionNoteHost, UserMobileDeviceRejectionNoteVM>(BLL.Resources.Strings.RejectionNote));
 
            //-----------Map Data-----------//
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.CasingMaterial, new DialogSettingsProvider<CasingMaterialHost, CasingMaterialVM>(BLL.Resources.Strings.CasingMaterialList, "", Wpf.Controls.MessageBoxButton.OK));
            // Like the casing-material entry above, passes an empty string as the second argument
            // plus MessageBoxButton.OK.
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.CoordinateType, new DialogSettingsProvider<CoordinateTypeHost, CoordinateTypeVM>(BLL.Resources.Strings.CoordinateType, "", Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.Status, new DialogSettingsProvider<CameraStatusHost, CameraStatusVM>(BLL.Resources.Strings.CameraStatuses, "", Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.Visibility, new DialogSettingsProvider<CameraVisibilityHost, CameraVisibilityVM>(BLL.Resources.Strings.CameraVisibility, "", Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.Condition, new DialogSettingsProvider<CameraConditionHost, CameraConditionVM>(BLL.Resources.Strings.DeviceCondition, "", Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.DevicePosition, new DialogSettingsProvider<CameraDevicePositionHost, CameraDevicePositionVM>(BLL.Resources.Strings.DevicePositionBuilding, "", Wpf.Controls.MessageBoxButton.OK));
            // ImportMapData is the only Map Data entry in this section that passes just a title,
            // with no empty string or button argument.
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.ImportMapData, new DialogSettingsProvider<ImportMapDataHost, ImportMapDataVM>(BLL.Resources.Strings.ImportMapData));
 
            //-----------Search Data-----------//
            result.Add(FacadeBase.Path.Group.ServerSetting.SearchData.ViewModel.PhoneticSettings, new DialogSettingsProvider<SearchDataUserPhoneticSettingHost, SearchDataUserPhoneticSettingVM>(BLL.Resources.Strings.PhoneticSetting));
            // Search data settings pass PleaseFixFollowingErrors, while the phonetic entry above
            // passes only a title.
            result.Add(FacadeBase.Path.Group.ServerSetting.SearchData.ViewModel.Settings, new DialogSettingsProvider<SearchDataHost, SearchDataVM>(BLL.Resources.Strings.SearchDataSetting, BLL.Resources.Strings.PleaseFixFollowingErrors));
 
            //--------------------Reasons---------------//
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.Reason, new DialogSettingsProvider<UserReasonHost, UserReasonVM>(BLL.Resources.Strings.SelectReason, "", Wpf.Controls.MessageBoxButton.OK));
 
            //--------------------Site Environment---------------//           
            result.Add(FacadeBase.Path.Group.SiteEnvironment.ViewModel.SiteEnvironment, new DialogSettingsProvider<UserSiteEnvironmentHost, UserSiteEnvironmentVM>(BLL.Resources.Strings.SiteEnvironments,"",Wpf.Controls.MessageBoxButton.OK));
            // Device rows and collections follow the SiteEnvironment entry above: a title, an
            // empty string and OK.
            result.Add(FacadeBase.Path.Group.SiteEnvironment.ViewModel.DeviceRow, new DialogSettingsProvider<UserDeviceRowHost, UserDeviceRowVM>(BLL.Resources.Strings.DeviceRows,"",Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.SiteEnvironment.ViewModel.Collection, new DialogSettingsProvider<UserDeviceRowCollectionHost, UserDeviceRowCollectionVM>(BLL.Resources.Strings.DeviceRowCollection,"",Wpf.Controls.MessageBoxButton.OK));
 
            //------------Terminal and Devices------------//  
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.Protocol, new DialogSettingsProvider<UserProtocolHost, UserProtocolVM>(BLL.Resources.Strings.Protocols));
                
            // Time scheduling and mode configuration both pass PleaseFixFollowingErrors as the
            // second argument.
            result.Add(FacadeBase.Path.Group.Terminal.ViewModel.TimeSchedulingSetting, new DialogSettingsProvider<TimeSchedulingSettingHost, TimeSchedulingSettingVM>(BLL.Resources.Strings.TimeSchedulingSetting, BLL.Resources.Strings.PleaseFixFollowingErrors));
            result.Add(FacadeBase.Path.Group.Terminal.ViewModel.ModeConfigurationSetting, new DialogSettingsProvider<ModeConfigurationSettingHost, ModeConfigurationSettingVM>(BLL.Resources.Strings.ModeConfigurationSetting, BLL.Resources.Strings.PleaseFixFollowingErrors));
            // The TouchFree header key comes from its own TouchFree path group rather than the
            // Terminal group.
            result.Add(FacadeBase.Path.Group.TouchFree.ViewModel.Header, new DialogSettingsProvider<TouchFreeHeaderHost, TouchFreeHeaderVM>(BLL.Resources.Strings.TouchFreeSetting));
            // Image and the two entries below use the overload with an empty string and
            // MessageBoxButton.OK.
            result.Add(FacadeBase.Path.Group.MasterData.ViewModel.Image, new DialogSettingsProvider<UserImageHost, UserImageVM>(BLL.Resources.Strings.Images,"",Wpf.Controls.MessageBoxButton.OK));
            // Icon and MIPInformation sit under the ServerSetting.MapData key group even though
            // they are added in the Terminal section.
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.Icon, new DialogSettingsProvider<UserIconHost, UserIconVM>(BLL.Resources.Strings.SelectIcon, "", Wpf.Controls.MessageBoxButton.OK));
            result.Add(FacadeBase.Path.Group.ServerSetting.MapData.ViewModel.MIPInformation, new DialogSettingsProvider<MIPInformationHost, MIPInformationVM>(BLL.Resources.Strings.MIPInformation, "", Wpf.Controls.MessageBoxButton.OK));
        
            // Returns the same dictionary the base produced, now holding the base entries plus
            // these; the caller reads dialog settings from it by key.
            return result;
        }
    }
}
