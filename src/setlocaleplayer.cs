using UnityEngine;
using UnityEngine.Networking;

public class setlocaleplayer : NetworkBehaviour
{

    // Use this for initialization
    void Start()
    {
        // каждый игрок должен быть с нужным слоем для коллизий
        if (isLocalPlayer)
        {
            //  чтобы, активировать управление трамплином, не на сервере,  а у игрока
            GetComponent<trampoline>().enabled = true;


            // Only the local player's copy joins this layer. NameToLayer returns -1 if the layer
            // is not defined.
            gameObject.layer = LayerMask.NameToLayer("Trampoline");

        }


    }

    #region НАСТРОЙКА СИНХРОНИЗАЦИИ

    /// <summary>
    /// Returning false means nothing was written, so no sync data is sent.
    /// </summary>
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        return false;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {

    }
    #endregion
}
