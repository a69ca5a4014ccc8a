/*
 * Supplies the offline versions of the communication interfaces: each call returns a new
 * single-player communicator or voice chat.
 */
using UnityEngine;

public class SingleplayerCommunicationFactory : ICommunicationFactory {
    
    #region ICommunicationFactory implementation
    
    public ICommunicator CreateCommunicator () {
        return new SingleplayerCommunicator();
    }
    
    public IVoiceChat CreateVoiceChat () {
        return new SingleplayerVoiceChat();
    }
    
    #endregion
}
