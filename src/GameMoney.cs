/*
 * Keeps the balance for each money type as a current value plus a snapshot, so the change since
 * the snapshot can be shown. GameMoney holds one GMoneyData per type, indexed by the MoneyType's
 * integer value, and each wrapper method reaches that entry through GetMoney.
 */
using System;
using UnityEngine;
using Lorrotix;

public class GMoneyData
{
	/// <summary>
	/// The wrapper is built with the flag that blocks its add and sub. current goes only through
	/// get and set, so AddValue still works as a read followed by a write.
	/// </summary>
	private GgSvLong _money = new GgSvLong(true);

	public long previous			{ get; private set; }
	public long current				{ get { return _money.get(); } private set { _money.set(value); } }

	public GMoneyData()
	{
	}

	public void Reset()
	{
		this.previous = 0;
		this.current = 0;
	}

	public void SetValue(long value)
	{
		this.current = value;
	}

	public void AddValue(long value)
	{
		this.current += value;
	}

	public void SetPreviousValue()
	{
		this.previous = this.current;
	}

	/// <summary>
	/// Gives the change since the last SetPreviousValue call. Example: a previous value of 100 and
	/// a current value of 250 give 150.
	/// </summary>
	public long GetChangedValue()
	{
		long value = this.current - this.previous;
		return value;
	}
}

public class GameMoney
{
	private GMoneyData[] moneys;

	public GameMoney()
	{
		this.moneys = new GMoneyData[10];	// total type count

		for (int i = 0; i < this.moneys.Length; ++i)
			this.moneys[i] = new GMoneyData();
	}

	public void Reset()
	{
		// Only current is set to 0; each previous snapshot keeps its value.
		for (int i = 0; i < this.moneys.Length; ++i)
			this.moneys[i].SetValue(0);
	}

	public GMoneyData GetMoney(MoneyType type)
	{
		// A type outside 0 to 9 logs an error, pauses the editor and yields null. The callers
		// below turn that null into 0, false or no change.
		if( (int)type >= 0 && (int)type < 10 )	// total type count
			return this.moneys[(int)type];
		else
		{
			Debug.LogErrorFormat( " >> Money Type erorr : {0}", type.ToString() );
			Debug.Break();
		}
		
		return null;
	}

	public long GetValue(MoneyType type)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return 0;

		return money.current;
	}

	public void SetValue(MoneyType type, long value)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return;

		money.SetValue(value);
	}

	public void AddValue(MoneyType type, long value)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return;

		money.AddValue(value);
	}

	public bool InitPrevExchange(MoneyType type)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return false;

		money.SetPreviousValue();
		return true;
	}

	public long GetPreviousValue(MoneyType type)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return 0;

		return money.previous;
	}

	public long GetChangedValue(MoneyType type)
	{
		GMoneyData money = this.GetMoney(type);
		if (money == null)
			return 0;

		return money.GetChangedValue();
	}
}
