/*
 * RequestGameConfig returns void. The received config is read from GameConfigInfo, and
 * GameConfigReceiveSignal gives notice of it.
 */
using Models.GameConfigs;
using Peldevio.Signals;


namespace Controllers
{
    public interface IGameConfigController
    {
        void RequestGameConfig();

        Signal GameConfigReceiveSignal { get; }

        GameConfig GameConfigInfo{ get; }
    }
} 
