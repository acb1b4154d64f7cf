/*
 * 벌크설정을 위한 클래스이다.
 * 벌크로 얻어낸 값을 저장하고 있다가
 * 사용자에게 결과를 출력시킬수 있게 대응한다.
 */

using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Holds one shared value per web server setting for a group of WebServerModel targets kept in
    /// _Targets. A null property means the targets disagree on that field, and assigning a non-null
    /// value writes it to every target at once. Import and MergeValues fill _Targets and work out
    /// the shared values, and CopyData applies them to other models.
    /// </summary>
    [NotifyPropertyChanged]
    public class BulkWebServerModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// 벌크 설정이므로, 해당 항목의 Value는 리스트 각각의 객체와 동기화 되여야 한다.
        /// </summary>
        List<WebServerModel> _Targets = new List<WebServerModel>();

        #region Enabled
        bool? _Enabled;

        /// <summary>
        /// null 인경우는 리스트중 일부 객체만 선택된 상태 true, false는 리스트중 모두 선택된 상태
        /// </summary>
        public bool? Enabled
        {
            get { return _Enabled; }
            // Assigning null only records the mixed state and leaves the targets untouched, while
            // true or false is pushed to each target; MergeValues assigns through this setter, so
            // a common value is written back to targets that already hold it.
            set
            {
                _Enabled = value;

                if (value == null)  // null은 선택사항 아님.
                    return;

                foreach (var target in _Targets)
                {
                    target.Enabled = value.Value;
                }
            }
        }
        #endregion

        #region Port
        int? _Port;

        /// <summary>
        /// IgnoreNulls lets the mixed state pass validation, and any concrete port must lie between
        /// 1 and 65535 inclusive.
        /// </summary>
        [IgnoreNullsAttribute()]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
        public int? Port
        {
            get { return _Port; }
            set
            {
                _Port = value;

                if (value == null)  // 선택사항 아님.
                    return;

                foreach (var target in _Targets)
                {
                    target.Port = value.Value;
                }
            }
        }
        #endregion

        #region Password
        /// <summary>
        /// True exactly when Password last received a non-null value; CopyData checks this flag to
        /// decide whether to write the password.
        /// </summary>
        bool _PasswordChanged = false;
        string _Password;

        /// <summary>
        /// An empty string is a real value here: it passes the 0 to 32 length check, sets
        /// _PasswordChanged and is written to every target.
        /// </summary>
        [StringLengthValidator(0, 32)]
        [IgnoreNullsAttribute()]
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;

                if (value == null)  // 선택사항 아님.
                {
                    _PasswordChanged = false;
                    return;
                }

                _PasswordChanged = true;

                foreach (var target in _Targets)
                {
                    target.Password = value;
                }
            }
        }
        #endregion

        #region Language
        int? _Language;

        [IgnoreNullsAttribute()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 73, RangeBoundaryType.Inclusive)]
        public int? Language
        {
            get { return _Language; }
            set
            {
                _Language = value;

                if (value == null)  // 선택사항 아님.
                    return;

                foreach (var target in _Targets)
                {
                    target.Language = value.Value;
                }
            }
        }
        #endregion

        public void CopyData(IEnumerable<WebServerModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Writes only the fields that have a shared value, so Enabled = true with Port = null sets
        /// each target's Enabled and leaves its Port as it was.
        /// </summary>
        public void CopyData(WebServerModel target)
        {
            if (this.Enabled != null)
                target.Enabled = this.Enabled.Value;

            if (this.Port != null)
                target.Port = this.Port.Value;

            if (_PasswordChanged)
                target.Password = this.Password;

            if (this.Language != null)
                target.Language = this.Language.Value;
        }

        /// <summary>
        /// bulk를 진행하던지 아니면 그렇지 않던지 import는 항상 수행할수 있어야 하기 때문에 커맨드에서 분기 해준다.
        /// </summary>
        public void Import(WebServerModel import)
        {
            this.Import(new List<WebServerModel>() { import });
        }

        /// <summary>
        /// Appends to the existing targets without checking for duplicates, then works out all four
        /// shared values again from the whole list; a null or empty list leaves everything
        /// unchanged.
        /// </summary>
        public void Import(List<WebServerModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            _Targets.AddRange(import);
            this.MergeValues(_Targets);
        }

        /// <summary>
        /// Adopts the caller's list object itself as _Targets rather than a copy, then reduces each
        /// field by comparing it with the first item's value; any difference yields null, so ports
        /// 80, 80, 8080 give Port null and 80, 80 give Port 80.
        /// </summary>
        public void MergeValues(List<WebServerModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            _Targets = collection;

            bool? enabled = collection[0].Enabled;
            for (int i = 1; i < collection.Count; ++i)
            {
                if (enabled != collection[i].Enabled)
                {
                    enabled = null;
                    break;
                }
            }
            // Going through the setters rather than the fields keeps _PasswordChanged in step and
            // writes each common value back to all targets.
            this.Enabled = enabled;

            int? port = collection[0].Port;
            for (int i = 1; i < collection.Count; ++i)
            {
                if (port != collection[i].Port)
                {
                    port = null;
                    break;
                }
            }
            this.Port = port;

            string password = collection[0].Password;
            for (int i = 1; i < collection.Count; ++i)
            {
                if (password != collection[i].Password)
                {
                    password = null;
                    break;
                }
            }
            this.Password = password;

            int? language = collection[0].Language;
            for (int i = 1; i < collection.Count; ++i)
            {
                if (language != collection[i].Language)
                {
                    language = null;
                    break;
                }
            }
            this.Language = language;
        }

        /// <summary>
        /// 벌크 리스트에 포함된 객체를 지울때 호출한다.
        /// </summary>
        public void Remove(WebServerModel instance)
        {
            // Removes only the first occurrence and does not recompute the shared values, so a
            // field left null by the removed target stays null until MergeValues runs again.
            _Targets.Remove(instance);
        }
    }
}
