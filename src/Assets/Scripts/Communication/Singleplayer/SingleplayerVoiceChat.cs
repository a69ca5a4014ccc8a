/*
 * Reports voice chat as unsupported; Enabled only stores the flag it is given.
 */
using UnityEngine;

public class SingleplayerVoiceChat : IVoiceChat {
    
    #region IVoiceChat implementation
    public bool Supported {
        get {
            return false;
        }
    }

    public bool Enabled {
        get;
        set;
    }

    #endregion
}
