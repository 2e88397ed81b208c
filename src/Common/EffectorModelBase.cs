/*
 * Abstract base for a device effect model. It exposes a system module and the non-system modules,
 * and forwards status flags such as activation, keyboard lock and user-operation lock to the
 * system module, so a subclass must set system before those flags are read. Subclasses implement
 * copying, serialization and temporary-model setup, and may override the mute, privacy and
 * frequency-response hooks.
 */
using System.Collections.Generic;
using GARDENIA.Core;

namespace GARDENIA.Common
{
    public abstract class EffectorModelBase
    {
        public SystemModuleBase system
        {
            get;
            protected set;
        }

        public ModuleBase[] nonSystemModules
        {
            get;
            protected set;
        }

        protected List<ModuleBase> outputModules { get; set; }

        public virtual string modelLabel
        {
            get { return "BelreLio"; }
        }

        public virtual bool mainOutputIsMute { get; set; }
        public virtual bool aux1OutputIsMute { get; set; }
        public virtual bool aux2OutputIsMute { get; set; }
        public virtual bool surOutputIsMute { get; set; }

        public bool isSupportDataEncryption { get { return system.isSupportDataEncryption; } }
        public virtual bool dataIsPrivate { get { return false; } set { } }

        public bool deviceIsActivated { get { return system.deviceIsActivated; } }

        public bool deviceKeyIsLocked { get { return system.isLockKeyboard.value; } }

        public bool isLockUserOperation { get { return system.isLockUserOperation; } }

        public virtual bool dataChangeedByUser { get { return false; } set { } }

        public abstract void CopyFrom(EffectorModelBase other, bool isCopyAllSystem = false);
        public abstract byte[] Serialize(string model, bool isContainAllSystemData = false);
        public abstract void InitTempModel();

        public void ResetNonSystemModuleData()
        {
            // Throws if a subclass has not assigned nonSystemModules.
            foreach (var module in nonSystemModules)
            {
                module.ResetData();
            }
        }

        protected virtual void InitFreqResp()
        {
        }

        protected virtual void InitEQGraphic()
        {
        }

        public void InitFreqRespAndEQGraphic()
        {
            // Frequency response is initialized before the EQ graphic; both hooks do nothing here
            // unless a subclass overrides them.
            InitFreqResp();
            InitEQGraphic();
        }

        /// <summary>
        /// The output modules form the group; returns null for a module outside it.
        /// </summary>
        public ModuleBase[] GetOtherModulesInTheGroup(ModuleBase module)
        {
            if (outputModules == null || !outputModules.Contains(module))
                return null;
            // For example, with four output modules, passing one of them returns the other three
            // in list order.
            return outputModules.FindAll(m => m != module).ToArray();
        }
    }
}
