using BraviRo;
using System.Xml.Linq;

namespace HeliosLibrary.Log
{
    /// <summary>
    /// Base class of log model components
    /// </summary>
    public abstract class LogModelBase: ILogModelComponent
    {       
        /// <summary>
        /// Root model
        /// </summary>
        public HeliosLogModel RootModel
        {
            // The root model is set from outside, and nothing here keeps it non-null.
            get;
            set;
        }
        #region Init
        /// <summary>
        /// Configures log settings
        /// </summary>
        /// <param name="configuratorContext">
        /// Log configurator context.
        /// </param>
        public virtual void Configure(ILogConfiguratorContext configuratorContext)
        {
            //triggers configuration of internal model
            XElement internalModel = configuratorContext.ReadInternalModel(this);
            // The internal model read from the context may be null, and every DoConfigure override
            // has to handle that case.
            DoConfigure(configuratorContext, internalModel);
        }

        /// <summary>
        /// Configures the model
        /// </summary>
        /// <param name="configuratorContext">
        /// Configurator context
        /// </param>
        /// <param name="internalModel">
        /// Last valid model instance. Null if does not exist.
        /// </param>
        protected abstract void DoConfigure(ILogConfiguratorContext configuratorContext, XElement internalModel);
        #endregion

    }
}
