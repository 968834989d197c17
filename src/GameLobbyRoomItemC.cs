/*
 * Lobby room row holding the extended room info: OnRoom forwards that INFO to the socket process,
 * and hover handlers toggle the background sprite and show or hide the user panel for the room
 * numbered like this row.
 */
using UnityEngine;
using System;

public class GameLobbyRoomItemC : MonoBehaviour
{
    public UILabel ulNo;
    public UISprite usMission;
    public UISprite usX2;
    public UISprite usPrivate;
    public UILabel ulMoney;

    public UISprite usGoldMark;
    public GameObject[] ubUsers;
    public UITexture[] utPhotos;
    public UISprite[] usUsersFrame;
    public UISprite ussGround;
    public UILabel ulInfoExt;

    public stGAMEROOMINFOEXT INFO;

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
            // Entries store zero-based nROOMNO while ulNo shows it plus one, so "5" matches entry
            // 4; the loop stops at the first hit.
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
