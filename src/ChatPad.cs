/*
 * Lays out lobby users on chat pads in slots 1 to 9 of objPad, and keeps lPadOnUser as the ordered
 * list of users currently shown. PadOnOff handles each Type_Pad event. It takes the next slot from
 * a shuffled order and then adds a user, evicts an unlocked or nearly unlocked user, or backfills
 * a freed pad from the lobby's full user list. FindPad ties a user to a pad by comparing the ID
 * with the pad's label text, so SetPad must write that label before any later lookup. CreatePad
 * and DeletePad separately spawn and remove numbered prefab copies, tracked only through padCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatPad : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is still null for any script that reads it before this object's
    /// Start has run.
    /// </summary>
    public static ChatPad Instance;


    //Public
    public CHATPADITEM[] objPad;
    public GameObject pfPAD;

    //Private
    public int padCount;
    /// <summary>
    /// Slot order for new pads: the values 1 to 9, shuffled once in Awake and then read in a cycle
    /// through nCountPad.
    /// </summary>
    private int[] arrPad = new int[9] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    /// <summary>
    /// Cursor into arrPad; PadOnOff increments it before reading, so the first call uses arrPad[1].
    /// </summary>
    private int nCountPad;

    /// <summary>
    /// Users currently placed on pads, oldest first because new entries are appended; eviction
    /// scans from the front of this order.
    /// </summary>
    private List<stCHATLIST_USER> lPadOnUser = new List<stCHATLIST_USER>();


    void Awake()
    {

        int nTempValue;
        // Each position i swaps with an index drawn from 0 to 7, because the integer Random.Range
        // excludes its upper bound of 8.
        for (int i = 0; i < arrPad.Length; i++)
        {
            nTempValue = Random.Range(0, arrPad.Length - 1);
            int nTemp = arrPad[i];
            arrPad[i] = arrPad[nTempValue];
            arrPad[nTempValue] = nTemp;

        }

    }//Awake()


    void Start()
    {
        ChatPad.Instance = this;
    }//Start()

    void Update()
    {

    }//Update()

    /// <summary>
    /// Counts lit pads among slots 1 to 9 and returns true only when exactly six are on; seven or
    /// more also gives false.
    /// </summary>
    public bool CheckPadCount()
    {
        int nCount = 0;
        for (int i = 1; i < 10; i++)
        {
            if (objPad[i].bOn)
                nCount++;
        }
        if (nCount == 6)
            return true;
        else
            return false;
    }//CheckPadCount()


    /// <summary>
    /// Matches the user's ID against each pad label and requires the pad to be both active and bOn,
    /// so a pad whose bOn was just cleared is no longer found.
    /// </summary>
    public CHATPADITEM FindPad(stCHATLIST_USER userinfo)
    {
        for (int i = 1; i < 10; i++)
        {
            if (userinfo.szID.Equals(objPad[i].lbUserID.text) && objPad[i].gameObject.activeSelf && objPad[i].bOn)
            {
                return objPad[i];
            }
        }
        return null;
    }//FindPad(..)

    /// <summary>
    /// Returns a position in lPadOnUser, not an objPad slot, or -1 when the ID is absent.
    /// </summary>
    public int FindPadIndex(stCHATLIST_USER userinfo)
    {
        for (int i = 0; i < lPadOnUser.Count; i++)
        {
            if (lPadOnUser[i].szID.Equals(userinfo.szID))
                return i;
        }
        return -1;
    }//FindPadIndex(..)

    /// <summary>
    /// Returns the first user in the lobby's full list who is not the local player and is not shown
    /// on an active pad, or null when every user is placed.
    /// </summary>
    private stCHATLIST_USER FindBackUser()
    {
        List<stCHATLIST_USER> temp = GameLobbySocketProcess.Instance.lUserListAll;

        bool bCheck = true;
        for (int i = 0; i < temp.Count; i++)
        {
            bCheck = true;
            for (int a = 1; a < 10; a++)
            {
                // && binds before ||, so the local nickname excludes a user regardless of pads,
                // while a label match counts only on an active pad; bOn is not tested, so a pad
                // switched off but still active keeps its user out.
                if (temp[i].szID.Equals(objPad[a].lbUserID.text) && objPad[a].gameObject.activeSelf || temp[i].szID.Equals(gPTBuffer.INFO_CONNECT.stMYINFO.szNICK))
                {
                    bCheck = false;
                    break;
                }
            }
            if (bCheck)
            {
                return temp[i];
            }
        }
        return null;
    }//FindBackUser()


    /// <summary>
    /// Chooses whom to evict: the first unlocked user in lPadOnUser order. When every pad is locked
    /// it returns null, unless bChat is set; in that case it picks the pad closest to the end of
    /// its 60-second lock.
    /// </summary>
    private stCHATLIST_USER CheckLockPad(bool bChat = false)
    {
        for (int i = 0; i < lPadOnUser.Count; i++)
        {

            if (FindPad(lPadOnUser[i]).bLock)
                continue;
            return lPadOnUser[i]; // bLock이 아닌것이 있으면 그놈을 지운다.
        }

        float fTempfChatTime = 60;
        stCHATLIST_USER Temp = new stCHATLIST_USER();
        if (bChat)
        {
            for (int i = 0; i < lPadOnUser.Count; i++)
            {
                // 60 - fChatTime is the lock time left; e.g. pads at 10 and 40 seconds leave 50
                // and 20, so the second is chosen. If no pad has any elapsed time, the empty Temp
                // is returned.
                if (60 - FindPad(lPadOnUser[i]).fChatTime < fTempfChatTime)
                {
                    fTempfChatTime = 60 - FindPad(lPadOnUser[i]).fChatTime;
                    Temp = lPadOnUser[i];
                }
            }
            return Temp;
        }

        return null;

    }//CheckLockPad(..)

    /// <summary>
    /// Lights slot nPad, then fills its label, photo and level; the label text is what FindPad
    /// later matches on.
    /// </summary>
    public void SetPad(int nPad, stCHATLIST_USER userinfo)
    {
        this.objPad[nPad].PadOnOff(true);
        this.objPad[nPad].lbUserID.text = userinfo.szID;
        this.objPad[nPad].SetPhoto(userinfo.stPHOTO.szPHOTO, userinfo.nSEX);
        this.objPad[nPad].SetLevel(userinfo.nLEVEL);
        this.objPad[nPad].transform.gameObject.animation.Play("ChatPadOn");

    }//SetPad(..)

    public void PadOnOff(stCHATLIST_USER userinfo, Type_Pad TypePad)
    {
        //랜덤으로 돌아간다.

        nCountPad++; //실재 룸인원
        // After 8 the cursor restarts at 0, so nine calls in a row visit each arrPad entry once.
        if (nCountPad > 8)
            nCountPad = 0; //9번이 넘어가면 처음부터 돌아간다.

        int nPad = arrPad[nCountPad]; //setPad

        if (TypePad == Type_Pad.Type_First)
        {

            lPadOnUser.Add(userinfo);

            if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
            {
                // Probes the slots after nPad and wraps from 10 back to 1; e.g. nPad 8 checks 9,
                // then 1, 2 and onward, and takes the first pad that is off.
                for (int i = nPad + 1; i < 11; i++)
                {
                    if (i == 10)
                        i = 1;
                    if (!objPad[i].bOn)
                    {
                        SetPad(i, userinfo);
                        break;
                    }
                }
            }
            else //off되어있으면 그자리에 붙인다.
            {
                SetPad(nPad, userinfo);
            }


        }//InPut의 경우 끝
        else if (TypePad == Type_Pad.Type_TimeOut)
        {
            // Evicts the first unlocked user; when every pad is locked, the incoming user is not
            // shown.
            stCHATLIST_USER lockTargetUsr = CheckLockPad();
            if (lockTargetUsr == null)
                return;

            // Both FindPad calls come before bOn is cleared, because FindPad only finds pads that
            // have bOn set.
            this.FindPad(lockTargetUsr).transform.gameObject.animation.Play("ChatPadOff");
            this.FindPad(lockTargetUsr).bOn = false;


            lPadOnUser.RemoveAt(FindPadIndex(lockTargetUsr));
            lPadOnUser.Add(userinfo);


            if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
            {
                for (int i = nPad + 1; i < 11; i++)
                {
                    if (i == 10)
                        i = 1;
                    if (!objPad[i].bOn)
                    {
                        SetPad(i, userinfo);
                        break;
                    }
                }
            }
            else //off되어있으면 그자리에 붙인다.
            {
                SetPad(nPad, userinfo);
            }


            // Removes the newest spawned prefab copy and creates a fresh one at a new random spot.
            this.DeletePad();
            this.CreatePad();


        }
        else if (TypePad == Type_Pad.Type_Delete)
        {
            //삭제후 늘어나는 사람 { 자동으로 6명중에 하나가 나간후 7명 인원을 유지하기위함 }
            CHATPADITEM Pad = FindPad(userinfo);

            {
                // Runs before the null check, so a spawned copy is removed whenever the lobby has
                // seven or more users, even if the leaving user had no pad.
                if (GameLobbySocketProcess.Instance.lUserListAll.Count >= 7)
                    DeletePad();
            }
            if (Pad == null)
                return;

            //process애니메이션
            Pad.transform.gameObject.animation.Play("ChatPadOff");
            Pad.bOn = false;
            lPadOnUser.RemoveAt(FindPadIndex(userinfo));


            //실제 인원이 7명을 넘어가면 나간사람만큼 하나 달아준다
            {
                // With more than six lobby users, the freed place is refilled from FindBackUser,
                // and that user is appended after being placed.
                if (GameLobbySocketProcess.Instance.lUserListAll.Count > 6)
                {
                    stCHATLIST_USER temp = FindBackUser();
                    if (temp == null)
                        return;

                    if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
                    {
                        for (int i = nPad + 1; i < 11; i++)
                        {
                            if (i == 10)
                                i = 1;
                            if (!objPad[i].bOn)
                            {
                                SetPad(i, temp);
                                break;
                            }
                        }
                    }
                    else //off되어있으면 그자리에 붙인다.
                    {
                        SetPad(nPad, temp);
                    }
                    lPadOnUser.Add(temp);
                }
            }
        }//Type_Delect 끝
        else if (TypePad == Type_Pad.Type_Insert)
        {
            {
                // With six or more users shown, the newcomer replaces the first unlocked one; if
                // all are locked the newcomer gets no pad, and a prefab copy is spawned only when
                // the lobby has more than seven users.
                if (lPadOnUser.Count >= 6)
                {
                    stCHATLIST_USER Temp = CheckLockPad();
                    if (Temp == null)
                    {
                        if (GameLobbySocketProcess.Instance.lUserListAll.Count > 7)
                            this.CreatePad();

                        return;
                    }
                    

                    this.FindPad(Temp).transform.gameObject.animation.Play("ChatPadOff");
                    this.FindPad(Temp).bOn = false;
                    lPadOnUser.RemoveAt(FindPadIndex(Temp));
                    lPadOnUser.Add(userinfo);
                    if (GameLobbySocketProcess.Instance.lUserListAll.Count > 7)
                        this.CreatePad();

                    if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
                    {
                        for (int i = nPad + 1; i < 11; i++)
                        {
                            if (i == 10)
                                i = 1;
                            if (!objPad[i].bOn)
                            {
                                SetPad(i, userinfo);
                                break;
                            }
                        }
                    }
                    else //off되어있으면 그자리에 붙인다.
                    {
                        SetPad(nPad, userinfo);
                    }
                }
                else
                {
                    // With fewer than six shown, the newcomer simply takes a free pad.
                    if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
                    {
                        for (int i = nPad + 1; i < 11; i++)
                        {
                            if (i == 10)
                                i = 1;
                            if (!objPad[i].bOn)
                            {
                                SetPad(i, userinfo);
                                break;
                            }
                        }
                    }
                    else //off되어있으면 그자리에 붙인다.
                    {
                        SetPad(nPad, userinfo);
                    }
                    lPadOnUser.Add(userinfo);
                }
            }


        }//TYPE_INSERT 끝
        else if (TypePad == Type_Pad.Type_Chat)
        {
            // Passing true finds a replacement even when every pad is locked, taking the one whose
            // lock is nearest to expiry.
            stCHATLIST_USER Temp = CheckLockPad(true);
            if (this.FindPad(Temp) == null)
                return;
            this.FindPad(Temp).transform.gameObject.animation.Play("ChatPadOff");
            this.FindPad(Temp).bOn = false;
            lPadOnUser.RemoveAt(FindPadIndex(Temp));
            lPadOnUser.Add(userinfo);
            if (objPad[nPad].bOn) //현재 on되어있으면 다른놈 찾아서 붙인다.
            {
                for (int i = nPad + 1; i < 11; i++)
                {
                    if (i == 10)
                        i = 1;
                    if (!objPad[i].bOn)
                    {
                        SetPad(i, userinfo);
                        break;
                    }
                }
            }
            else //off되어있으면 그자리에 붙인다.
            {
                SetPad(nPad, userinfo);
            }

            this.DeletePad();
            this.CreatePad();
        }
    }//PadOnOff( ..)



    /// <summary>
    /// Spawns a prefab copy under this object named Pad plus the current padCount, at a random
    /// local X from -462 to 78; DeletePad later looks it up by that name.
    /// </summary>
    public void CreatePad()
    {
        int nTempX = Random.Range(-462, 79);
        int nTempY = Random.Range(185, -96);
        GameObject go = NGUITools.AddChild(this.gameObject, pfPAD);
        go.name = "Pad" + padCount.ToString();
        go.transform.localPosition = new Vector3(nTempX, nTempY);
        padCount++;


    }//CratePad()

    public void DeletePad()
    {
        // Targets the most recent copy, e.g. padCount 3 looks for Pad2; GameObject.Find searches
        // the whole scene, not only this object's children.
        string strTemp = "Pad" + (padCount - 1).ToString();
        GameObject Temp = GameObject.Find(strTemp);
        // If no object has that name, padCount is left unchanged.
        if (Temp != null)
            DestroyImmediate(Temp);
        else
            return;

        if (padCount == 0)
            return;

        padCount--;

    }//DeletePad()




}//ChatPad
