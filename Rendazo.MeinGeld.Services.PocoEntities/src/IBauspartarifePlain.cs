/*
 * Declares a partial interface for a wide record whose members are named F001 onward. It has an
 * int ID, text members, nullable double members, four nullable DateTime members (F121 to F124),
 * two nullable short members (F140, F142) and a byte-array stamp, all with public get and set.
 * Each text member is followed by two bool-returning Set…Safe overloads, the second adding an
 * exceptOnCut flag, so an implementer provides three ways to write every text field. The numeric
 * members are double rather than decimal, so their arithmetic is binary floating point.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBauspartarifePlain
	{

	/// <summary>
	/// ID is the only member here declared as a non-nullable value type, so reading it never needs
	/// a HasValue check, while every other value member is Nullable and may report no value.
	/// </summary>
	int ID { get; set; }
	/// <summary>
	/// For each of these string members the property setter and the two Set…Safe overloads are
	/// separate ways to write the same member, and only the overloads hand back a bool the caller
	/// can branch on.
	/// </summary>
	string F001 { get; set; }
	bool SetF001Safe(string newContent);
	bool SetF001Safe(string newContent, bool exceptOnCut);
	string F002 { get; set; }
	bool SetF002Safe(string newContent);
	bool SetF002Safe(string newContent, bool exceptOnCut);
	string F003 { get; set; }
	bool SetF003Safe(string newContent);
	bool SetF003Safe(string newContent, bool exceptOnCut);
	string F004 { get; set; }
	bool SetF004Safe(string newContent);
	bool SetF004Safe(string newContent, bool exceptOnCut);
	string F005 { get; set; }
	bool SetF005Safe(string newContent);
	bool SetF005Safe(string newContent, bool exceptOnCut);
	string F006 { get; set; }
	bool SetF006Safe(string newContent);
	bool SetF006Safe(string newContent, bool exceptOnCut);
	string F007 { get; set; }
	bool SetF007Safe(string newContent);
	bool SetF007Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// F008 is the first double member. Doubles can't hold most decimal fractions exactly, so 0.1 +
	/// 0.2 evaluates to 0.30000000000000004, and comparing such values with == can fail where a
	/// decimal sum would give exactly 0.3.
	/// </summary>
	System.Nullable<double> F008 { get; set; }
	string F009 { get; set; }
	bool SetF009Safe(string newContent);
	bool SetF009Safe(string newContent, bool exceptOnCut);
	string F010 { get; set; }
	bool SetF010Safe(string newContent);
	bool SetF010Safe(string newContent, bool exceptOnCut);
	string F011 { get; set; }
	bool SetF011Safe(string newContent);
	bool SetF011Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// Arithmetic on these nullable doubles is lifted: if either operand is null the result is
	/// null, so F012 + F013 with F012 = 2.5 and F013 null gives null, not 2.5.
	/// </summary>
	System.Nullable<double> F012 { get; set; }
	System.Nullable<double> F013 { get; set; }
	System.Nullable<double> F014 { get; set; }
	System.Nullable<double> F015 { get; set; }
	System.Nullable<double> F016 { get; set; }
	string F017 { get; set; }
	bool SetF017Safe(string newContent);
	bool SetF017Safe(string newContent, bool exceptOnCut);
	string F018 { get; set; }
	bool SetF018Safe(string newContent);
	bool SetF018Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F019 { get; set; }
	System.Nullable<double> F020 { get; set; }
	System.Nullable<double> F021 { get; set; }
	string F022 { get; set; }
	bool SetF022Safe(string newContent);
	bool SetF022Safe(string newContent, bool exceptOnCut);
	string F023 { get; set; }
	bool SetF023Safe(string newContent);
	bool SetF023Safe(string newContent, bool exceptOnCut);
	string F024 { get; set; }
	bool SetF024Safe(string newContent);
	bool SetF024Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// GetValueOrDefault on a member such as F025 turns null into 0.0, which makes an unset value
	/// indistinguishable from a stored zero; keep the HasValue check where that difference matters.
	/// </summary>
	System.Nullable<double> F025 { get; set; }
	string F026 { get; set; }
	bool SetF026Safe(string newContent);
	bool SetF026Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F027 { get; set; }
	System.Nullable<double> F028 { get; set; }
	System.Nullable<double> F029 { get; set; }
	string F030 { get; set; }
	bool SetF030Safe(string newContent);
	bool SetF030Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F031 { get; set; }
	string F032 { get; set; }
	bool SetF032Safe(string newContent);
	bool SetF032Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// A double member can also hold NaN or an infinity. A Nullable&lt;double&gt; holding NaN has
	/// HasValue true, yet NaN == NaN is false, so an equality check can fail even when both sides
	/// hold the same value.
	/// </summary>
	System.Nullable<double> F033 { get; set; }
	System.Nullable<double> F034 { get; set; }
	System.Nullable<double> F035 { get; set; }
	System.Nullable<double> F036 { get; set; }
	System.Nullable<double> F037 { get; set; }
	System.Nullable<double> F038 { get; set; }
	System.Nullable<double> F039 { get; set; }
	System.Nullable<double> F040 { get; set; }
	System.Nullable<double> F041 { get; set; }
	System.Nullable<double> F042 { get; set; }
	System.Nullable<double> F043 { get; set; }
	System.Nullable<double> F044 { get; set; }
	System.Nullable<double> F045 { get; set; }
	System.Nullable<double> F046 { get; set; }
	System.Nullable<double> F047 { get; set; }
	string F048 { get; set; }
	bool SetF048Safe(string newContent);
	bool SetF048Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F049 { get; set; }
	System.Nullable<double> F050 { get; set; }
	System.Nullable<double> F051 { get; set; }
	string F052 { get; set; }
	bool SetF052Safe(string newContent);
	bool SetF052Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F053 { get; set; }
	System.Nullable<double> F054 { get; set; }
	System.Nullable<double> F055 { get; set; }
	System.Nullable<double> F056 { get; set; }
	System.Nullable<double> F057 { get; set; }
	System.Nullable<double> F058 { get; set; }
	System.Nullable<double> F059 { get; set; }
	System.Nullable<double> F060 { get; set; }
	System.Nullable<double> F061 { get; set; }
	System.Nullable<double> F062 { get; set; }
	System.Nullable<double> F063 { get; set; }
	System.Nullable<double> F064 { get; set; }
	System.Nullable<double> F065 { get; set; }
	System.Nullable<double> F066 { get; set; }
	System.Nullable<double> F067 { get; set; }
	System.Nullable<double> F068 { get; set; }
	System.Nullable<double> F069 { get; set; }
	string F070 { get; set; }
	bool SetF070Safe(string newContent);
	bool SetF070Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F071 { get; set; }
	System.Nullable<double> F072 { get; set; }
	System.Nullable<double> F073 { get; set; }
	string F074 { get; set; }
	bool SetF074Safe(string newContent);
	bool SetF074Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F075 { get; set; }
	System.Nullable<double> F076 { get; set; }
	System.Nullable<double> F077 { get; set; }
	System.Nullable<double> F078 { get; set; }
	System.Nullable<double> F079 { get; set; }
	System.Nullable<double> F080 { get; set; }
	System.Nullable<double> F081 { get; set; }
	System.Nullable<double> F082 { get; set; }
	System.Nullable<double> F083 { get; set; }
	System.Nullable<double> F084 { get; set; }
	System.Nullable<double> F085 { get; set; }
	System.Nullable<double> F086 { get; set; }
	System.Nullable<double> F087 { get; set; }
	System.Nullable<double> F088 { get; set; }
	System.Nullable<double> F089 { get; set; }
	System.Nullable<double> F090 { get; set; }
	System.Nullable<double> F091 { get; set; }
	System.Nullable<double> F092 { get; set; }
	System.Nullable<double> F093 { get; set; }
	System.Nullable<double> F094 { get; set; }
	/// <summary>
	/// An explicit cast of one of these doubles to decimal throws OverflowException for NaN, an
	/// infinity or a magnitude beyond decimal's range, so such conversions need a guard.
	/// </summary>
	string F095 { get; set; }
	bool SetF095Safe(string newContent);
	bool SetF095Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F096 { get; set; }
	System.Nullable<double> F097 { get; set; }
	System.Nullable<double> F098 { get; set; }
	System.Nullable<double> F099 { get; set; }
	System.Nullable<double> F100 { get; set; }
	System.Nullable<double> F101 { get; set; }
	System.Nullable<double> F102 { get; set; }
	System.Nullable<double> F103 { get; set; }
	System.Nullable<double> F104 { get; set; }
	System.Nullable<double> F105 { get; set; }
	System.Nullable<double> F106 { get; set; }
	System.Nullable<double> F107 { get; set; }
	System.Nullable<double> F108 { get; set; }
	System.Nullable<double> F109 { get; set; }
	System.Nullable<double> F110 { get; set; }
	System.Nullable<double> F111 { get; set; }
	System.Nullable<double> F112 { get; set; }
	string F113 { get; set; }
	bool SetF113Safe(string newContent);
	bool SetF113Safe(string newContent, bool exceptOnCut);
	string F114 { get; set; }
	bool SetF114Safe(string newContent);
	bool SetF114Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F115 { get; set; }
	System.Nullable<double> F116 { get; set; }
	string F117 { get; set; }
	bool SetF117Safe(string newContent);
	bool SetF117Safe(string newContent, bool exceptOnCut);
	string F118 { get; set; }
	bool SetF118Safe(string newContent);
	bool SetF118Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F119 { get; set; }
	System.Nullable<double> F120 { get; set; }
	/// <summary>
	/// F121 to F124 are the only date members. Lifted comparisons on Nullable&lt;DateTime&gt;
	/// return false when either side is null, so with F121 null and F122 set, both F121 &lt; F122
	/// and F121 &gt;= F122 are false.
	/// </summary>
	System.Nullable<System.DateTime> F121 { get; set; }
	System.Nullable<System.DateTime> F122 { get; set; }
	System.Nullable<System.DateTime> F123 { get; set; }
	System.Nullable<System.DateTime> F124 { get; set; }
	System.Nullable<double> F125 { get; set; }
	System.Nullable<double> F126 { get; set; }
	System.Nullable<double> F127 { get; set; }
	System.Nullable<double> F128 { get; set; }
	System.Nullable<double> F129 { get; set; }
	System.Nullable<double> F130 { get; set; }
	System.Nullable<double> F131 { get; set; }
	System.Nullable<double> F132 { get; set; }
	System.Nullable<double> F133 { get; set; }
	string F134 { get; set; }
	bool SetF134Safe(string newContent);
	bool SetF134Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F135 { get; set; }
	string F136 { get; set; }
	bool SetF136Safe(string newContent);
	bool SetF136Safe(string newContent, bool exceptOnCut);
	string F137 { get; set; }
	bool SetF137Safe(string newContent);
	bool SetF137Safe(string newContent, bool exceptOnCut);
	string F138 { get; set; }
	bool SetF138Safe(string newContent);
	bool SetF138Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F139 { get; set; }
	/// <summary>
	/// F140 and F142 are the only short members, limited to -32768 through 32767; an unchecked
	/// (short) cast of the int 40000 wraps to -25536 instead of failing.
	/// </summary>
	System.Nullable<short> F140 { get; set; }
	System.Nullable<double> F141 { get; set; }
	System.Nullable<short> F142 { get; set; }
	System.Nullable<double> F143 { get; set; }
	System.Nullable<double> F144 { get; set; }
	System.Nullable<double> F145 { get; set; }
	System.Nullable<double> F146 { get; set; }
	string F147 { get; set; }
	bool SetF147Safe(string newContent);
	bool SetF147Safe(string newContent, bool exceptOnCut);
	System.Nullable<double> F148 { get; set; }
	/// <summary>
	/// F149, like every text member here, is a plain string, so the property type by itself allows
	/// null and any length.
	/// </summary>
	string F149 { get; set; }
	bool SetF149Safe(string newContent);
	bool SetF149Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// From F150 through F183 every member is a double. Casting one to int truncates toward zero,
	/// so 7.9 stored in F150 gives 7 from (int)F150.Value, and .Value itself throws
	/// InvalidOperationException when F150 is null.
	/// </summary>
	System.Nullable<double> F150 { get; set; }
	System.Nullable<double> F151 { get; set; }
	System.Nullable<double> F152 { get; set; }
	System.Nullable<double> F153 { get; set; }
	System.Nullable<double> F154 { get; set; }
	System.Nullable<double> F155 { get; set; }
	System.Nullable<double> F156 { get; set; }
	System.Nullable<double> F157 { get; set; }
	System.Nullable<double> F158 { get; set; }
	System.Nullable<double> F159 { get; set; }
	System.Nullable<double> F160 { get; set; }
	System.Nullable<double> F161 { get; set; }
	System.Nullable<double> F162 { get; set; }
	System.Nullable<double> F163 { get; set; }
	System.Nullable<double> F164 { get; set; }
	System.Nullable<double> F165 { get; set; }
	System.Nullable<double> F166 { get; set; }
	System.Nullable<double> F167 { get; set; }
	System.Nullable<double> F168 { get; set; }
	System.Nullable<double> F169 { get; set; }
	System.Nullable<double> F170 { get; set; }
	System.Nullable<double> F171 { get; set; }
	System.Nullable<double> F172 { get; set; }
	System.Nullable<double> F173 { get; set; }
	System.Nullable<double> F174 { get; set; }
	System.Nullable<double> F175 { get; set; }
	System.Nullable<double> F176 { get; set; }
	System.Nullable<double> F177 { get; set; }
	System.Nullable<double> F178 { get; set; }
	System.Nullable<double> F179 { get; set; }
	System.Nullable<double> F180 { get; set; }
	System.Nullable<double> F181 { get; set; }
	System.Nullable<double> F182 { get; set; }
	System.Nullable<double> F183 { get; set; }
	/// <summary>
	/// F261 and F262 follow F183 in declaration order and are text members with the same Set…Safe
	/// pair as the earlier strings.
	/// </summary>
	string F261 { get; set; }
	bool SetF261Safe(string newContent);
	bool SetF261Safe(string newContent, bool exceptOnCut);
	string F262 { get; set; }
	bool SetF262Safe(string newContent);
	bool SetF262Safe(string newContent, bool exceptOnCut);
	/// <summary>
	/// SSMA_TimeStamp is a byte array, a reference type, so it may be null. Using == between two
	/// arrays compares references rather than contents, so two stamps with equal bytes are found
	/// equal only by an element-wise check such as Enumerable.SequenceEqual.
	/// </summary>
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBauspartarifePlain
} // Namespace
