/*
 * Lobby room row that, when OnRoom is called, forwards its INFO to the socket process, and on
 * hover highlights its background and fills the user panel from the detail entry whose number
 * matches ulNo.
 */
using System;
using UnityEngine;

public class GameLobbyRoomItemB : MonoBehaviour
{
    public UILabel ulNo;
    public UILabel ulTime;
    public UILabel ulReturn;
    public UISprite usPrivate;
    public UISprite usState;
    public UILabel ulMoney;

    public UISprite usGoldMark;
    public GameObject[] ubUsers;
    public UITexture[] utPhotos;
    public UILabel ulVS;
    public UISprite ussGround;

    public stGAMEROOMINFO INFO;

    void Start()
    {

    }

    void OnRoom()
    {
        GameLobbySocketProcess.Instance.OnSelectRoom(INFO);
    }

    //마우스가 위에 올라가 있다면 
    void OverMouse()
    {
        ussGround.spriteName = "pad_list_over";
        for (int i = 0; i < GameLobbySocketProcess.Instance.m_listRoomDeatil.Count; ++i)
        {
            // The label holds nROOMNO plus one, so the text "5" picks entry 4; a row whose label
            // matches no entry gets the highlight but no panel update.
            if ((GameLobbySocketProcess.Instance.m_listRoomDeatil[i].nROOMNO + 1).ToString().Equals(this.ulNo.text))
            {
                cPanelGameUser.Instance.SetGameUser(true, GameLobbySocketProcess.Instance.m_listRoomDeatil[i]);
                break;
            }
        }
    }

    //마우스가 빠져 나갔다면 
    void OutMouse()
    {
        ussGround.spriteName = "pad_list";

        cPanelGameUser.Instance.SetGameUser(false, null);
    }
}
