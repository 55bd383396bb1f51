using System;
using System.Collections.Generic;

namespace Mivezo.Lotse.SymConSchemas {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the source configuration of an actor or slot.
    /// </summary>
    public class MatchingConf {

        /// <summary>
        /// All fields are set once in the constructor and exposed only through getters; only the
        /// MatchNames list stays mutable.
        /// </summary>
        private string addressInfo;

        private string connectionAttribute;

        private int index;

        private bool useForTimeSwitch;

        private bool useForStoreSceneStatus;

        private bool useForStoreSceneSend;

        private IList<string> matchNames;

        private string localizedAttributeName;

        /// <summary>
        /// The match names list always starts empty and is filled through MatchNames after
        /// construction.
        /// </summary>
        public MatchingConf(string addressInfo, string connectionAttribute, int index, bool useForTimeSwitch, bool useForStoreSceneStatus, bool useForStoreSceneSend, string localizedAttributeName) {
            this.SetAddressInfo(addressInfo);
            this.SetConnectionAttribute(connectionAttribute);
            this.SetIndex(index);
            this.SetUseForTimeSwitch(useForTimeSwitch);
            this.SetUseForStoreSceneStatus(useForStoreSceneStatus);
            this.SetUseForStoreSceneSend(useForStoreSceneSend);
            this.SetMatchNames(new List<string>());
            this.SetLocalizedAttributeName(localizedAttributeName);
        }

        /// <summary>
        /// Returns the address information content of this matching configuration.
        /// </summary>
        public string AddressInfo {
            get { return this.addressInfo; }
        }

        private void SetAddressInfo(string value) {
            this.addressInfo = value;
        }

        /// <summary>
        /// Returns the connection attribute content of this matching configuration.
        /// </summary>
        public string ConnectionAttribute {
            get { return this.connectionAttribute; }
        }

        private void SetConnectionAttribute(string value) {
            this.connectionAttribute = value;
        }

        /// <summary>
        /// Returns the index of this matching configuration.
        /// </summary>
        public int Index {
            get { return this.index; }
        }

        private void SetIndex(int value) {
            this.index = value;
        }

        /// <summary>
        /// True, if this matching configuration can be used for time switches.
        /// </summary>
        public bool UseForTimeSwitch {
            get { return this.useForTimeSwitch; }
        }

        private void SetUseForTimeSwitch(bool value) {
            this.useForTimeSwitch = value;
        }

        /// <summary>
        /// True, if this matching configuration can be used for store scene commands.
        /// </summary>
        public bool UseForStoreSceneStatus {
            get { return this.useForStoreSceneStatus; }
        }

        private void SetUseForStoreSceneStatus(bool value) {
            this.useForStoreSceneStatus = value;
        }

        /// <summary>
        /// True, if this matching configuration can be used for sending store scene commands.
        /// </summary>
        public bool UseForStoreSceneSend {
            get { return this.useForStoreSceneSend; }
        }

        private void SetUseForStoreSceneSend(bool value) {
            this.useForStoreSceneSend = value;
        }

        /// <summary>
        /// Returns the possible matching configuration names for this address information content.
        /// </summary>
        public IList<string> MatchNames {
            // Exposes the live list, so names added by callers become part of this configuration.
            get { return this.matchNames; }
        }

        private void SetMatchNames(IList<string> value) {
            this.matchNames = value;
        }

        /// <summary>
        /// Returns the localized attribute name of the source configuration.
        /// </summary>
        public string LocalizedAttributeName {
            get { return this.localizedAttributeName; }
        }

        private void SetLocalizedAttributeName(string value) {
            this.localizedAttributeName = value;
        }
    }
}
