/*
 * Defines network message classes. Each S_ class holds outgoing fields, and its send() writes them
 * in a fixed order into a new ByteBuffer through PKMAKER. It then passes the bytes to
 * GameSocket.WritePacket, tagged with the PK value of the same name. Each R_ class instead fills
 * its fields in its constructor by reading an array of ByteBuffers with PKMAKER getters. Instances
 * share no state, since every send builds its own buffer. clear() puts fields back to the
 * constructor's defaults so an object can be filled again.
 */
using UnityEngine;

public class S_ONEUSERDISCONNECT
{
    public string szID;
    public string szSTATEMENT;

    public S_ONEUSERDISCONNECT()
    {
        szID = string.Empty;
        szSTATEMENT = string.Empty;
    }

    /// <summary>
    /// Writes szID, then szSTATEMENT. Reordering these calls changes the packet layout the other
    /// side parses. The buffer's _nAddPos goes to WritePacket along with its array.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_String( vBuffer, szID ); 
        PKMAKER.make_String( vBuffer, szSTATEMENT ); 

        GameSocket.WritePacket( (int)PK.S_ONEUSERDISCONNECT, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_ONEUSERDISCONNECT()
    {
    }

    /// <summary>
    /// Resets the fields to the constructor's values, so the same instance can be refilled and sent
    /// again.
    /// </summary>
    public void clear()
    {
        szID = string.Empty;
        szSTATEMENT = string.Empty;
    }
}



public class R_ONEUSERDISCONNECT
{
    public string szSTATEMENT;

	/// <summary>
	/// Reads a single string from the received buffers. There is no parameterless constructor, so
	/// an instance is only built from incoming data.
	/// </summary>
	public R_ONEUSERDISCONNECT( ByteBuffer[] bBuffer )
	{ 
		szSTATEMENT = PKMAKER.get_String( bBuffer );
	}

	// 소멸자
	~R_ONEUSERDISCONNECT()
    {
    }

    public void clear()
    {
        szSTATEMENT = string.Empty;
    }
}



public class S_ONEUSERMESSAGESEND
{
    public string szID;
    public string szMSG;

    public S_ONEUSERMESSAGESEND()
    {
        szID = string.Empty;
        szMSG = string.Empty;
    }

    /// <summary>
    /// Same layout as the disconnect packet: two strings, ID first, then the message.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_String( vBuffer, szID ); 
        PKMAKER.make_String( vBuffer, szMSG ); 

        GameSocket.WritePacket( (int)PK.S_ONEUSERMESSAGESEND, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_ONEUSERMESSAGESEND()
    {
    }

    public void clear()
    {
        szID = string.Empty;
        szMSG = string.Empty;
    }
}



public class R_ONEUSERMESSAGESEND
{
    public string szMSG;

	public R_ONEUSERMESSAGESEND( ByteBuffer[] bBuffer )
	{ 
		szMSG = PKMAKER.get_String( bBuffer );
	}

	// 소멸자
	~R_ONEUSERMESSAGESEND()
    {
    }

    public void clear()
    {
        szMSG = string.Empty;
    }
}



public class S_PUSHMESSAGESEND
{
    public int nTYPE;
    public int nWAY;
    public string szID;
    public string szMSG;

    public S_PUSHMESSAGESEND()
    {
        nTYPE = 0;
        nWAY = 0;
        szID = string.Empty;
        szMSG = string.Empty;
    }

    /// <summary>
    /// Both int fields go out through make_Byte ahead of the two strings. The packet layout is
    /// nTYPE, nWAY, szID, szMSG.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_Byte( vBuffer, nTYPE ); 
        PKMAKER.make_Byte( vBuffer, nWAY ); 
        PKMAKER.make_String( vBuffer, szID ); 
        PKMAKER.make_String( vBuffer, szMSG ); 

        GameSocket.WritePacket( (int)PK.S_PUSHMESSAGESEND, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_PUSHMESSAGESEND()
    {
    }

    /// <summary>
    /// Sets both numbers back to 0 and both strings to empty, matching the constructor.
    /// </summary>
    public void clear()
    {
        nTYPE = 0;
        nWAY = 0;
        szID = string.Empty;
        szMSG = string.Empty;
    }
}



public class R_PUSHMESSAGESEND
{
    public string szMSG;

	public R_PUSHMESSAGESEND( ByteBuffer[] bBuffer )
	{ 
		szMSG = PKMAKER.get_String( bBuffer );
	}

	// 소멸자
	~R_PUSHMESSAGESEND()
    {
    }

    public void clear()
    {
        szMSG = string.Empty;
    }
}



public class S_ALLDLGUSERMESSAGESEND
{
    public int nTYPE;
    public int nWAY;
    public int nLIMITTIME;
    public string szMSG;

    public S_ALLDLGUSERMESSAGESEND()
    {
        nTYPE = 0;
        nWAY = 0;
        nLIMITTIME = 0;
        szMSG = string.Empty;
    }

    /// <summary>
    /// nLIMITTIME is written with make_Long, while nTYPE and nWAY use make_Byte, so the three
    /// integers are not encoded alike.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_Byte( vBuffer, nTYPE ); 
        PKMAKER.make_Byte( vBuffer, nWAY ); 
        PKMAKER.make_Long( vBuffer, nLIMITTIME ); 
        PKMAKER.make_String( vBuffer, szMSG ); 

        GameSocket.WritePacket( (int)PK.S_ALLDLGUSERMESSAGESEND, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_ALLDLGUSERMESSAGESEND()
    {
    }

    public void clear()
    {
        nTYPE = 0;
        nWAY = 0;
        nLIMITTIME = 0;
        szMSG = string.Empty;
    }
}



public class R_ALLDLGUSERMESSAGESEND
{
    public string szMSG;
    public int nTYPE;

	/// <summary>
	/// Reads szMSG first and nTYPE second. Swapping these two lines would misread the incoming
	/// fields.
	/// </summary>
	public R_ALLDLGUSERMESSAGESEND( ByteBuffer[] bBuffer )
	{ 
		szMSG = PKMAKER.get_String( bBuffer );
		nTYPE = PKMAKER.get_Byte( bBuffer );
	}

	// 소멸자
	~R_ALLDLGUSERMESSAGESEND()
    {
    }

    public void clear()
    {
        szMSG = string.Empty;
        nTYPE = 0;
    }
}


public class S_USERSERVICESTOP
{
    public int nSTOP;
    public string szSTATEMENT;

    public S_USERSERVICESTOP()
    {
        nSTOP = 0;
        szSTATEMENT = string.Empty;
    }

    /// <summary>
    /// nSTOP goes out through make_Byte ahead of szSTATEMENT.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_Byte( vBuffer, nSTOP ); 
        PKMAKER.make_String( vBuffer, szSTATEMENT ); 

        GameSocket.WritePacket( (int)PK.S_USERSERVICESTOP, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_USERSERVICESTOP()
    {
    }

    public void clear()
    {
        nSTOP = 0;
        szSTATEMENT = string.Empty;
    }
}


public class S_DELETEROOM
{
    public int nCHANNEL;
    public int nINDEX;
    public string szMSG;

    public S_DELETEROOM()
    {
        nCHANNEL = 0;
        nINDEX = 0;
        szMSG = string.Empty;
    }

    /// <summary>
    /// The channel and the room index are both written with make_Long, followed by the message
    /// string.
    /// </summary>
    public void send()
    {
        ByteBuffer vBuffer = new ByteBuffer();

        PKMAKER.make_Long( vBuffer, nCHANNEL ); 
        PKMAKER.make_Long( vBuffer, nINDEX ); 
        PKMAKER.make_String( vBuffer, szMSG ); 

        GameSocket.WritePacket( (int)PK.S_DELETEROOM, vBuffer.array(), vBuffer._nAddPos );
    }

	// 소멸자
	~S_DELETEROOM()
    {
    }

    public void clear()
    {
        nCHANNEL = 0;
        nINDEX = 0;
        szMSG = string.Empty;
    }
}
