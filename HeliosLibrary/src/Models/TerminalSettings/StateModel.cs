using BridaRex.Notification;


namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Модель.
    /// Состояние.
    /// </summary>
    public class StateModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Данные: Время.
        /// </summary>
        [Notify] public StateTimeModel Time { get; set; }

        /// <summary>
        /// Данные: Сетевая информация.
        /// </summary>
        [Notify] public StateNetInfoModel NetInfo { get; set; }

        /// <summary>
        /// Данные: Продукт.
        /// </summary>
        [Notify] public StateProductModel Product { get; set; }

        /// <summary>
        /// Данные: Сетевая статистика.
        /// </summary>
        [Notify] public StateNetStatModel NetStat { get; set; }

        /// <summary>
        /// Данные: Телефон.
        /// </summary>
        [Notify] public StatePhoneModel Phone { get; set; }

        /// <summary>
        /// Данные: Перехват данных в локальной сети.
        /// </summary>
        [Notify] public StateNetSnifferModel NetSniffer { get; set; }

        /// <summary>
        /// Данные: Кардридер.
        /// </summary>
        [Notify] public StateCardReaderModel CardReader { get; set; }

        /// <summary>
        /// Данные: Проекция на информационном табло.
        /// </summary>
        [Notify] public StateDisplayProjectModel DisplayProject { get; set; }
        
        /// <summary>
        /// Данные: Лицензия.
        /// </summary>
        [Notify] public StateLicenseModel License { get; set; }

        /// <summary>
        /// Скопирование данных в указанные цели.
        /// </summary>
        /// <param name="targets"> Объекты, в которые необходимо скопировать данные. </param>
        public void CopyData(System.Collections.Generic.List<StateModel> targets)
        {
            // An empty list copies nothing, a target listed twice is copied twice, and a null list
            // throws. If one target fails, the targets before it keep their copied data.
            foreach (var target in targets) CopyData(target);
        }

        /// <summary>
        /// Скопирование данных в указанную цель.
        /// </summary>
        /// <param name="target"> Объект, в который необходимо скопировать данные. </param>
        public void CopyData(StateModel target)
        {
            // Each part copies from this holder into the matching part of the target, so the
            // target's own part objects stay in place and views bound to them keep their bindings.
            // A null target, or a null part on either side, throws; parts earlier in the list are
            // already copied by then.
            Time.CopyData(target.Time);
            NetInfo.CopyData(target.NetInfo);
            Product.CopyData(target.Product);
            NetStat.CopyData(target.NetStat);
            Phone.CopyData(target.Phone);
            NetSniffer.CopyData(target.NetSniffer);
            CardReader.CopyData(target.CardReader);
            DisplayProject.CopyData(target.DisplayProject);
            License.CopyData(target.License);
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public StateModel()
        {
            // Every part receives the Terminal value as it stands while this constructor runs; the
            // code here does not pass a later change of Terminal on to the parts.
            Time = new StateTimeModel { Terminal = Terminal };
            NetInfo = new StateNetInfoModel { Terminal = Terminal };
            Product = new StateProductModel { Terminal = Terminal };
            NetStat = new StateNetStatModel { Terminal = Terminal };
            Phone = new StatePhoneModel { Terminal = Terminal };
            NetSniffer = new StateNetSnifferModel { Terminal = Terminal };
            CardReader = new StateCardReaderModel { Terminal = Terminal };
            DisplayProject = new StateDisplayProjectModel { Terminal = Terminal };
            License = new StateLicenseModel { Terminal = Terminal };
        }
    }
}
