/*
 * Holds a number of one of six primitive types behind get, set, add and sub methods, which return
 * true on success. A wrapper built with the flag set refuses add and sub: the call logs an error
 * through GgSvSet.LogBreak, pauses the editor and returns false, and the value stays unchanged.
 * get and set work whether or not the flag is set. The six classes differ only in the type they
 * store.
 */
using System;
using UnityEngine;

namespace Lorrotix
{
	public static class GgSvSet
	{
		public static bool isSecurity = true;

		/// <summary>
		/// Always returns false, so callers can return its result directly as their failure value.
		/// </summary>
		public static bool LogBreak(string log)
		{
			Debug.LogError(log);
			// Debug.Break pauses play only when running in the Unity editor.
			Debug.Break();
			return false;
		}
	}

	public class GgSvByte
	{
		private Byte	oVar;
		private bool	isSp;

		public GgSvByte(bool bIsSp = false)
		{
			this.oVar = 0;
			this.isSp = bIsSp;
		}

		public Byte get()
		{
			return this.oVar;
		}

		public bool set(Byte value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Byte value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GGSvByte : add isn't possible");

			// Compound assignment casts the sum back to a byte, so in an unchecked context it
			// wraps: 250 plus 10 stores 4.
			this.oVar += value;
			return true;
		}

		public bool sub(Byte value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GGSvByte : sub isn't possible");

			// Subtraction wraps below zero the same way: 3 minus 5 stores 254.
			this.oVar -= value;
			return true;
		}
	}

	public class GgSvShort
	{
		private Int16	oVar;
		private bool	isSp;

		public GgSvShort(bool bIsSp = false)
		{
			this.oVar = 0;
			this.isSp = bIsSp;
		}

		public Int16 get()
		{
			return oVar;
		}

		public bool set(Int16 value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Int16 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvShort : add isn't possible");

			// In an unchecked context this wraps at the Int16 range: 32767 plus 1 stores -32768.
			this.oVar += value;
			return true;
		}

		public bool sub(Int16 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvShort : sub isn't possible");

			this.oVar -= value;
			return true;
		}
	}

	public class GgSvInt
	{
		private Int32	oVar;
		private bool	isSp;

		public GgSvInt(bool bIsSp = false)
		{
			this.oVar = 0;
			this.isSp = bIsSp;
		}

		public Int32 get()
		{
			return oVar;
		}

		public bool set(Int32 value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Int32 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvInt : add isn't possible");

			this.oVar += value;
			return true;
		}

		public bool sub(Int32 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvInt : sub isn't possible");

			this.oVar -= value;
			return true;
		}
	}

	public class GgSvLong
	{
		private Int64	oVar;
		private bool	isSp;

		public GgSvLong(bool bIsSp = false)
		{
			this.oVar = 0L;
			this.isSp = bIsSp;
		}

		public Int64 get()
		{
			return oVar;
		}

		public bool set(Int64 value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Int64 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvLong : add isn't possible");

			// GMoneyData never reaches this line, because its wrapper has the blocking flag and it
			// adds through get and set.
			this.oVar += value;
			return true;
		}

		public bool sub(Int64 value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvLong : sub isn't possible");

			this.oVar -= value;
			return true;
		}
	}

	public class GgSvFloat
	{
		private Single	oVar;
		private bool	isSp;

		public GgSvFloat(bool bIsSp = false)
		{
			this.oVar = 0;
			this.isSp = bIsSp;
		}

		public Single get()
		{
			return this.oVar;
		}

		public bool set(Single value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Single value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvFloat : add isn't possible");

			// Single-precision addition rounds, so a small amount added to a large value can leave
			// it unchanged: 16777216 plus 1 stays 16777216.
			this.oVar += value;
			return true;
		}

		public bool sub(Single value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvFloat : sub isn't possible");

			this.oVar -= value;
			return true;
		}
	}

	public class GgSvDouble
	{
		private Double	oVar;
		private bool	isSp;

		public GgSvDouble(bool bIsSp = false)
		{
			this.oVar = 0;
			this.isSp = bIsSp;
		}

		public Double get()
		{
			return this.oVar;
		}

		public bool set(Double value)
		{
			this.oVar = value;
			return true;
		}

		public bool add(Double value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvDouble : add isn't possible");

			this.oVar += value;
			return true;
		}

		public bool sub(Double value)
		{
			if (this.isSp)
				return GgSvSet.LogBreak("GgSvDouble : sub isn't possible");

			this.oVar -= value;
			return true;
		}
	}
}
