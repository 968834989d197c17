/*
 * One lobby room row: OnRoom passes the stored INFO to the lobby socket process, while OverMouse
 * and OutMouse swap the row background and show or hide the user panel for the room matching this
 * row's number label.
 */
using UnityEngine;
using System;

public class GameLobbyRoomItemA : MonoBehaviour
{
    public UILabel ulNo;
    public UISprite usMission;
    public UISprite usAuto;
    public UISprite usX2;
    public UISprite usPrivate;
    public UILabel ulMoney;

    public UISprite usGoldMark;
    public GameObject[] ubUsers;
    public UITexture[] utPhotos;
    public UISprite[] usUsersFrame;
    public UISprite ussGround;
    public UILabel ulInfoExt;

    public stGAMEROOMINFO INFO;

    void Start()
    {

    }

    void OnRoom()
    {
        GameLobbySocketProcess.Instance.OnSelectRoom(INFO);
    }

    public void UpdateInfo() { }

    //마우스가 위에 올라가 있다면 
    void OverMouse()
    {
        ussGround.spriteName = "pad_list_over";
        for (int i = 0; i < GameLobbySocketProcess.Instance.m_listRoomDeatil.Count; ++i)
        {
            // Labels show one-based numbers, so nROOMNO 4 matches the text "5"; only the first
            // match is used, and with none the panel is left as it was.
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
