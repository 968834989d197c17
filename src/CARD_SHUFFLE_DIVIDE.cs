using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's shuffle of the deck (R_SHUFFLETURN / R_SHUFFLEANI). The deck is spread in a row
/// (PlayCardDivide); the shuffler then has the drag time to move a block of cards: a click on the
/// block's first card, one on its last, and one on the place where its first card is to go. That
/// goes to the server as S_REQ_SHUFFLEDONE: nSELECTSTART..nSELECTEND the block, nSTARTPOINT the
/// place it was taken at and nENDPOINT the place it goes to. Every table then plays the move the
/// server sends back (MoveCard). Places count from 0 at the left end of the row; m_Card is kept in
/// row order.
/// </summary>
public class CARD_SHUFFLE_DIVIDE : MonoBehaviour
{
	public static CARD_SHUFFLE_DIVIDE Instance;

	// Space between two cards of the row
	private const float CARD_GAP = 24f;
	// How far the picked cards rise out of the row
	private const float PICK_RISE = 16f;

	public SHUFFLE_CARD[] m_Card;
	public UILabel m_lbShuffle;

	private bool bPickMode = false;
	// 0: the block's first card, 1: its last card, 2: where it goes
	private int nPickStep = 0;
	private int nSelectStart;
	private int nSelectEnd;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		for (int i = 0; i < m_Card.Length; i++)
		{
			m_Card[i].m_sprCard.gameObject.SetActive(false);
		}
		m_lbShuffle.enabled = false;
	}

	private Vector3 GetPlacePos(int place)
	{
		return new Vector3((place - (m_Card.Length - 1) / 2f) * CARD_GAP, 0f, 0f);
	}

	private void EnableCardClick(bool onoff)
	{
		for (int i = 0; i < m_Card.Length; i++)
		{
			m_Card[i].m_sprCard.collider.enabled = onoff;
		}
	}

	/// <summary>
	/// Moves a card from where it is to pos over time seconds of game time.
	/// </summary>
	private IEnumerator MoveTo(Transform card, Vector3 pos, float time)
	{
		Vector3 start = card.localPosition;
		float elapseTime = 0f;
		while (elapseTime < time)
		{
			card.localPosition = start + (pos - start) * (elapseTime / time);
			yield return new WaitForEndOfFrame();
			elapseTime += Time.deltaTime;
		}
		card.localPosition = pos;
	}

	/// <summary>
	/// Spreads the deck from the centre into the row over spreadTime seconds. No card takes clicks
	/// yet.
	/// </summary>
	public void PlayCardDivide(float spreadTime)
	{
		bPickMode = false;
		EnableCardClick(false);

		for (int i = 0; i < m_Card.Length; i++)
		{
			Transform card = m_Card[i].m_sprCard.transform;
			card.gameObject.SetActive(true);
			card.localPosition = Vector3.zero;
			StartCoroutine(MoveTo(card, GetPlacePos(i), spreadTime));
		}
		Sound_02.Instance.play(SOUNDIDX_02.CARD_SPREAD);
	}

	/// <summary>
	/// Run by GameMain_02 after PlayCardDivide: once the spread is over, the shuffler (bDrag) may
	/// pick for dragTime seconds; then the cards stop taking clicks and the hint goes. idx is the
	/// shuffler's seat.
	/// </summary>
	public IEnumerator StartDrag(float spreadTime, float dragTime, bool bDrag, int idx)
	{
		bPickMode = false;
		nPickStep = 0;

		yield return new WaitForSeconds(spreadTime);

		if (bDrag)
		{
			EnableCardClick(true);
			bPickMode = true;
		}

		yield return new WaitForSeconds(dragTime);

		bPickMode = false;
		EnableCardClick(false);
		m_lbShuffle.enabled = false;
	}

	/// <summary>
	/// A click on the card at place (0 at the left end of the row).
	/// </summary>
	public void OnSelectCard(int place)
	{
		if (!bPickMode)
			return;

		Sound_02.Instance.play(SOUNDIDX_02.SHUFFLE_CARD);

		if (nPickStep == 0)
		{
			nSelectStart = place;
			nSelectEnd = place;
			nPickStep = 1;
		}
		else if (nPickStep == 1)
		{
			nSelectEnd = place;
			if (nSelectEnd < nSelectStart)
			{
				nSelectEnd = nSelectStart;
				nSelectStart = place;
			}
			nPickStep = 2;
		}
		else
		{
			bPickMode = false;
			EnableCardClick(false);

			S_REQ_SHUFFLEDONE packet = new S_REQ_SHUFFLEDONE();
			packet.nSTARTPOINT = nSelectStart;
			packet.nENDPOINT = place;
			packet.nSELECTSTART = nSelectStart;
			packet.nSELECTEND = nSelectEnd;
			packet.send();
			return;
		}

		for (int i = nSelectStart; i <= nSelectEnd; i++)
		{
			m_Card[i].m_sprCard.transform.localPosition = GetPlacePos(i) + new Vector3(0f, PICK_RISE, 0f);
		}
	}

	/// <summary>
	/// Plays the shuffle the server sends: the block selectStart..selectEnd moves by endPoint -
	/// startPoint places (kept inside the row) over aniTime seconds, the other cards closing up
	/// around it.
	/// </summary>
	public void MoveCard(float aniTime, int startPoint, int endPoint, int selectStart, int selectEnd)
	{
		bPickMode = false;
		EnableCardClick(false);
		m_lbShuffle.enabled = false;

		int count = selectEnd - selectStart + 1;
		int first = System.Math.Clamp(selectStart + (endPoint - startPoint), 0, m_Card.Length - count);

		List<SHUFFLE_CARD> row = new List<SHUFFLE_CARD>(m_Card);
		List<SHUFFLE_CARD> block = row.GetRange(selectStart, count);
		row.RemoveRange(selectStart, count);
		row.InsertRange(first, block);
		m_Card = row.ToArray();

		for (int i = 0; i < m_Card.Length; i++)
		{
			StartCoroutine(MoveTo(m_Card[i].m_sprCard.transform, GetPlacePos(i), aniTime));
		}
		Sound_02.Instance.play(SOUNDIDX_02.SHUFFLE_CARD_END);
	}
}
