/*
 * Maps one database row onto an editable object: an integer key, many nullable number, text and
 * date columns, two short integers and a binary row-version column. Each public property wraps a
 * private backing field. Its setter does nothing when the value is unchanged; otherwise it calls
 * BeginEdit, applies any length check or date clamp, stores the value and raises
 * OnPropertyChanged. Rows come in through InternalLoadDataFromReader, which builds the static
 * name-to-ordinal table in InitFieldIdxDict from the first reader and then writes the backing
 * fields directly, skipping the setters. CopyTo also copies backing fields between instances, and
 * the row version reaches the base class as a 64-bit number converted from SSMA_TimeStamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  /// <summary>
  /// Adds the column members to BauspartarifeBase. Inherited members such as IsNew, GetNextId,
  /// BeginEdit, CheckStringLength, OnPropertyChanged, UnitOfWork and CleanupList are called here
  /// but not defined here. A column value can be written three ways: through its property setter,
  /// through CopyTo, or through InternalLoadDataFromReader. Only the setter path runs edit
  /// tracking, length checks and date clamping. The other two write the private fields as they are.
  /// </summary>
  public class Bauspartarife : BauspartarifeBase, IBauspartarifePlain
  {
    #region "fields"
    /// <summary>
    /// Backing value of the key. A value of 0 or less on a new object means no key has been handed
    /// out yet. The ID getter reacts to that state by asking GetNextId for one, so reading ID can
    /// change this field.
    /// </summary>
    private int _iD;

    /// <summary>
    /// Column name of the key. InitFieldIdxDict passes it to GetOrdinal and uses it as a dictionary
    /// key, so it must match the key column's name in the result set. The ID setter also passes it
    /// to BeginEdit and OnPropertyChanged.
    /// </summary>
    public const string CFieldID = "ID";

    /// <summary>
    /// Raw text of F001. The setter keeps it within CF001MaxLength, but CopyTo and
    /// InternalLoadDataFromReader store whatever they are given without that check.
    /// </summary>
    private System.String _f001;

    /// <summary>
    /// One constant names the column in several places: BeginEdit, CheckStringLength,
    /// OnPropertyChanged, GetOrdinal and the CFieldIdxDict key. Renaming the column means changing
    /// only this string.
    /// </summary>
    public const string CFieldF001 = "F001";
    /// <summary>
    /// The F001 setter reads this limit of 50 through F001MaxLength, and SetF001Safe reads it
    /// directly. Changing the number here moves both paths together.
    /// </summary>
    public const int CF001MaxLength = 50;

    /// <summary>
    /// Text of F002. Setters hold it to 30 characters through CheckStringLength; loading from a
    /// reader does not.
    /// </summary>
    private System.String _f002;

    public const string CFieldF002 = "F002";
    /// <summary>
    /// Limit of 30, shared by the F002 setter and both SetF002Safe overloads.
    /// </summary>
    public const int CF002MaxLength = 30;

    /// <summary>
    /// Text of F003, limited to 20 by its setter and its safe setters.
    /// </summary>
    private System.String _f003;

    public const string CFieldF003 = "F003";
    public const int CF003MaxLength = 20;

    /// <summary>
    /// Text of F004. Its limit, like F003's, is 20.
    /// </summary>
    private System.String _f004;

    public const string CFieldF004 = "F004";
    public const int CF004MaxLength = 20;

    /// <summary>
    /// Text of F005, one of the longer text columns, bounded at 255 by its setter.
    /// </summary>
    private System.String _f005;

    public const string CFieldF005 = "F005";
    public const int CF005MaxLength = 255;

    /// <summary>
    /// Text of F006. It shares F005's limit of 255 but is checked on its own.
    /// </summary>
    private System.String _f006;

    public const string CFieldF006 = "F006";
    public const int CF006MaxLength = 255;

    /// <summary>
    /// Text of F007, limited to 50.
    /// </summary>
    private System.String _f007;

    public const string CFieldF007 = "F007";
    public const int CF007MaxLength = 50;

    /// <summary>
    /// Single nullable double between text columns. Null means the column was NULL or was never
    /// set; the setter has no range check.
    /// </summary>
    private System.Double? _f008;

    public const string CFieldF008 = "F008";

    /// <summary>
    /// Text of F009, one of the short columns at 10 characters.
    /// </summary>
    private System.String _f009;

    public const string CFieldF009 = "F009";
    public const int CF009MaxLength = 10;

    /// <summary>
    /// Text of F010, limited to 50.
    /// </summary>
    private System.String _f010;

    public const string CFieldF010 = "F010";
    public const int CF010MaxLength = 50;

    /// <summary>
    /// Text of F011, limited to 50 like F010.
    /// </summary>
    private System.String _f011;

    public const string CFieldF011 = "F011";
    public const int CF011MaxLength = 50;

    /// <summary>
    /// Start of a run of nullable doubles, F012 to F016. All five use the same plain setter pattern
    /// with no validation.
    /// </summary>
    private System.Double? _f012;

    public const string CFieldF012 = "F012";

    private System.Double? _f013;

    public const string CFieldF013 = "F013";

    private System.Double? _f014;

    public const string CFieldF014 = "F014";

    private System.Double? _f015;

    public const string CFieldF015 = "F015";

    private System.Double? _f016;

    public const string CFieldF016 = "F016";

    /// <summary>
    /// Text of F017, limited to 10.
    /// </summary>
    private System.String _f017;

    public const string CFieldF017 = "F017";
    public const int CF017MaxLength = 10;

    /// <summary>
    /// Text of F018, limited to 50.
    /// </summary>
    private System.String _f018;

    public const string CFieldF018 = "F018";
    public const int CF018MaxLength = 50;

    /// <summary>
    /// Nullable doubles F019 to F021 follow, each set without range checks.
    /// </summary>
    private System.Double? _f019;

    public const string CFieldF019 = "F019";

    private System.Double? _f020;

    public const string CFieldF020 = "F020";

    private System.Double? _f021;

    public const string CFieldF021 = "F021";

    /// <summary>
    /// Text of F022, the only column limited to 100.
    /// </summary>
    private System.String _f022;

    public const string CFieldF022 = "F022";
    public const int CF022MaxLength = 100;

    /// <summary>
    /// Text of F023, limited to 20.
    /// </summary>
    private System.String _f023;

    public const string CFieldF023 = "F023";
    public const int CF023MaxLength = 20;

    /// <summary>
    /// Text of F024, limited to 20.
    /// </summary>
    private System.String _f024;

    public const string CFieldF024 = "F024";
    public const int CF024MaxLength = 20;

    /// <summary>
    /// Lone nullable double between text columns F024 and F026.
    /// </summary>
    private System.Double? _f025;

    public const string CFieldF025 = "F025";

    /// <summary>
    /// Text of F026, limited to 50.
    /// </summary>
    private System.String _f026;

    public const string CFieldF026 = "F026";
    public const int CF026MaxLength = 50;

    /// <summary>
    /// Nullable doubles F027 to F029.
    /// </summary>
    private System.Double? _f027;

    public const string CFieldF027 = "F027";

    private System.Double? _f028;

    public const string CFieldF028 = "F028";

    private System.Double? _f029;

    public const string CFieldF029 = "F029";

    /// <summary>
    /// Text of F030, limited to 50.
    /// </summary>
    private System.String _f030;

    public const string CFieldF030 = "F030";
    public const int CF030MaxLength = 50;

    /// <summary>
    /// Lone nullable double F031.
    /// </summary>
    private System.Double? _f031;

    public const string CFieldF031 = "F031";

    /// <summary>
    /// Text of F032, limited to 20.
    /// </summary>
    private System.String _f032;

    public const string CFieldF032 = "F032";
    public const int CF032MaxLength = 20;

    /// <summary>
    /// Start of the run of nullable doubles F033 to F047, fifteen columns with identical setter
    /// logic.
    /// </summary>
    private System.Double? _f033;

    public const string CFieldF033 = "F033";

    private System.Double? _f034;

    public const string CFieldF034 = "F034";

    private System.Double? _f035;

    public const string CFieldF035 = "F035";

    private System.Double? _f036;

    public const string CFieldF036 = "F036";

    private System.Double? _f037;

    public const string CFieldF037 = "F037";

    private System.Double? _f038;

    public const string CFieldF038 = "F038";

    private System.Double? _f039;

    public const string CFieldF039 = "F039";

    private System.Double? _f040;

    public const string CFieldF040 = "F040";

    private System.Double? _f041;

    public const string CFieldF041 = "F041";

    private System.Double? _f042;

    public const string CFieldF042 = "F042";

    private System.Double? _f043;

    public const string CFieldF043 = "F043";

    private System.Double? _f044;

    public const string CFieldF044 = "F044";

    private System.Double? _f045;

    public const string CFieldF045 = "F045";

    private System.Double? _f046;

    public const string CFieldF046 = "F046";

    private System.Double? _f047;

    public const string CFieldF047 = "F047";

    /// <summary>
    /// Text of F048, limited to 50.
    /// </summary>
    private System.String _f048;

    public const string CFieldF048 = "F048";
    public const int CF048MaxLength = 50;

    /// <summary>
    /// Nullable doubles F049 to F051.
    /// </summary>
    private System.Double? _f049;

    public const string CFieldF049 = "F049";

    private System.Double? _f050;

    public const string CFieldF050 = "F050";

    private System.Double? _f051;

    public const string CFieldF051 = "F051";

    /// <summary>
    /// Text of F052, limited to 20.
    /// </summary>
    private System.String _f052;

    public const string CFieldF052 = "F052";
    public const int CF052MaxLength = 20;

    /// <summary>
    /// Run of nullable doubles F053 to F069.
    /// </summary>
    private System.Double? _f053;

    public const string CFieldF053 = "F053";

    private System.Double? _f054;

    public const string CFieldF054 = "F054";

    private System.Double? _f055;

    public const string CFieldF055 = "F055";

    private System.Double? _f056;

    public const string CFieldF056 = "F056";

    private System.Double? _f057;

    public const string CFieldF057 = "F057";

    private System.Double? _f058;

    public const string CFieldF058 = "F058";

    private System.Double? _f059;

    public const string CFieldF059 = "F059";

    private System.Double? _f060;

    public const string CFieldF060 = "F060";

    private System.Double? _f061;

    public const string CFieldF061 = "F061";

    private System.Double? _f062;

    public const string CFieldF062 = "F062";

    private System.Double? _f063;

    public const string CFieldF063 = "F063";

    private System.Double? _f064;

    public const string CFieldF064 = "F064";

    private System.Double? _f065;

    public const string CFieldF065 = "F065";

    private System.Double? _f066;

    public const string CFieldF066 = "F066";

    private System.Double? _f067;

    public const string CFieldF067 = "F067";

    private System.Double? _f068;

    public const string CFieldF068 = "F068";

    private System.Double? _f069;

    public const string CFieldF069 = "F069";

    /// <summary>
    /// Text of F070, which has the tightest limit in the class: 5 characters.
    /// </summary>
    private System.String _f070;

    public const string CFieldF070 = "F070";
    /// <summary>
    /// Limit of 5. A 7-character value is long enough that CheckStringLength and CutStringToLength
    /// receive a limit shorter than the input.
    /// </summary>
    public const int CF070MaxLength = 5;

    /// <summary>
    /// Nullable doubles F071 to F073.
    /// </summary>
    private System.Double? _f071;

    public const string CFieldF071 = "F071";

    private System.Double? _f072;

    public const string CFieldF072 = "F072";

    private System.Double? _f073;

    public const string CFieldF073 = "F073";

    /// <summary>
    /// Text of F074, limited to 50.
    /// </summary>
    private System.String _f074;

    public const string CFieldF074 = "F074";
    public const int CF074MaxLength = 50;

    /// <summary>
    /// Run of nullable doubles F075 to F094.
    /// </summary>
    private System.Double? _f075;

    public const string CFieldF075 = "F075";

    private System.Double? _f076;

    public const string CFieldF076 = "F076";

    private System.Double? _f077;

    public const string CFieldF077 = "F077";

    private System.Double? _f078;

    public const string CFieldF078 = "F078";

    private System.Double? _f079;

    public const string CFieldF079 = "F079";

    private System.Double? _f080;

    public const string CFieldF080 = "F080";

    private System.Double? _f081;

    public const string CFieldF081 = "F081";

    private System.Double? _f082;

    public const string CFieldF082 = "F082";

    private System.Double? _f083;

    public const string CFieldF083 = "F083";

    private System.Double? _f084;

    public const string CFieldF084 = "F084";

    private System.Double? _f085;

    public const string CFieldF085 = "F085";

    private System.Double? _f086;

    public const string CFieldF086 = "F086";

    private System.Double? _f087;

    public const string CFieldF087 = "F087";

    private System.Double? _f088;

    public const string CFieldF088 = "F088";

    private System.Double? _f089;

    public const string CFieldF089 = "F089";

    private System.Double? _f090;

    public const string CFieldF090 = "F090";

    private System.Double? _f091;

    public const string CFieldF091 = "F091";

    private System.Double? _f092;

    public const string CFieldF092 = "F092";

    private System.Double? _f093;

    public const string CFieldF093 = "F093";

    private System.Double? _f094;

    public const string CFieldF094 = "F094";

    /// <summary>
    /// Text of F095, limited to 50.
    /// </summary>
    private System.String _f095;

    public const string CFieldF095 = "F095";
    public const int CF095MaxLength = 50;

    /// <summary>
    /// Run of nullable doubles F096 to F112.
    /// </summary>
    private System.Double? _f096;

    public const string CFieldF096 = "F096";

    private System.Double? _f097;

    public const string CFieldF097 = "F097";

    private System.Double? _f098;

    public const string CFieldF098 = "F098";

    private System.Double? _f099;

    public const string CFieldF099 = "F099";

    private System.Double? _f100;

    public const string CFieldF100 = "F100";

    private System.Double? _f101;

    public const string CFieldF101 = "F101";

    private System.Double? _f102;

    public const string CFieldF102 = "F102";

    private System.Double? _f103;

    public const string CFieldF103 = "F103";

    private System.Double? _f104;

    public const string CFieldF104 = "F104";

    private System.Double? _f105;

    public const string CFieldF105 = "F105";

    private System.Double? _f106;

    public const string CFieldF106 = "F106";

    private System.Double? _f107;

    public const string CFieldF107 = "F107";

    private System.Double? _f108;

    public const string CFieldF108 = "F108";

    private System.Double? _f109;

    public const string CFieldF109 = "F109";

    private System.Double? _f110;

    public const string CFieldF110 = "F110";

    private System.Double? _f111;

    public const string CFieldF111 = "F111";

    private System.Double? _f112;

    public const string CFieldF112 = "F112";

    /// <summary>
    /// Text of F113, limited to 50.
    /// </summary>
    private System.String _f113;

    public const string CFieldF113 = "F113";
    public const int CF113MaxLength = 50;

    /// <summary>
    /// Text of F114, limited to 20.
    /// </summary>
    private System.String _f114;

    public const string CFieldF114 = "F114";
    public const int CF114MaxLength = 20;

    /// <summary>
    /// Nullable doubles F115 and F116.
    /// </summary>
    private System.Double? _f115;

    public const string CFieldF115 = "F115";

    private System.Double? _f116;

    public const string CFieldF116 = "F116";

    /// <summary>
    /// Text of F117, limited to 10.
    /// </summary>
    private System.String _f117;

    public const string CFieldF117 = "F117";
    public const int CF117MaxLength = 10;

    /// <summary>
    /// Text of F118, limited to 10.
    /// </summary>
    private System.String _f118;

    public const string CFieldF118 = "F118";
    public const int CF118MaxLength = 10;

    /// <summary>
    /// Nullable doubles F119 and F120.
    /// </summary>
    private System.Double? _f119;

    public const string CFieldF119 = "F119";

    private System.Double? _f120;

    public const string CFieldF120 = "F120";

    /// <summary>
    /// First of four nullable dates, F121 to F124. Their setters clamp any non-null value into the
    /// range from PocoBase.MinPocoDate to PocoBase.MaxPocoDate. Values loaded from a reader or
    /// copied by CopyTo are not clamped.
    /// </summary>
    private System.DateTime? _f121;

    public const string CFieldF121 = "F121";

    private System.DateTime? _f122;

    public const string CFieldF122 = "F122";

    private System.DateTime? _f123;

    public const string CFieldF123 = "F123";

    private System.DateTime? _f124;

    public const string CFieldF124 = "F124";

    /// <summary>
    /// Run of nullable doubles F125 to F133.
    /// </summary>
    private System.Double? _f125;

    public const string CFieldF125 = "F125";

    private System.Double? _f126;

    public const string CFieldF126 = "F126";

    private System.Double? _f127;

    public const string CFieldF127 = "F127";

    private System.Double? _f128;

    public const string CFieldF128 = "F128";

    private System.Double? _f129;

    public const string CFieldF129 = "F129";

    private System.Double? _f130;

    public const string CFieldF130 = "F130";

    private System.Double? _f131;

    public const string CFieldF131 = "F131";

    private System.Double? _f132;

    public const string CFieldF132 = "F132";

    private System.Double? _f133;

    public const string CFieldF133 = "F133";

    /// <summary>
    /// Text of F134. It has no MaxLength constant, so neither its setter nor SetF134Safe limits its
    /// length.
    /// </summary>
    private System.String _f134;

    public const string CFieldF134 = "F134";

    /// <summary>
    /// Lone nullable double F135.
    /// </summary>
    private System.Double? _f135;

    public const string CFieldF135 = "F135";

    /// <summary>
    /// Text of F136, limited to 20.
    /// </summary>
    private System.String _f136;

    public const string CFieldF136 = "F136";
    public const int CF136MaxLength = 20;

    /// <summary>
    /// Text of F137, limited to 10.
    /// </summary>
    private System.String _f137;

    public const string CFieldF137 = "F137";
    public const int CF137MaxLength = 10;

    /// <summary>
    /// Text of F138, limited to 10.
    /// </summary>
    private System.String _f138;

    public const string CFieldF138 = "F138";
    public const int CF138MaxLength = 10;

    /// <summary>
    /// Lone nullable double F139.
    /// </summary>
    private System.Double? _f139;

    public const string CFieldF139 = "F139";

    /// <summary>
    /// Nullable 16-bit integer, one of only two such columns. Its setter compares values after
    /// widening them to int?.
    /// </summary>
    private System.Int16? _f140;

    public const string CFieldF140 = "F140";

    /// <summary>
    /// Lone nullable double F141, between the two short columns.
    /// </summary>
    private System.Double? _f141;

    public const string CFieldF141 = "F141";

    /// <summary>
    /// Second nullable 16-bit integer, handled like F140.
    /// </summary>
    private System.Int16? _f142;

    public const string CFieldF142 = "F142";

    /// <summary>
    /// Nullable doubles F143 to F146.
    /// </summary>
    private System.Double? _f143;

    public const string CFieldF143 = "F143";

    private System.Double? _f144;

    public const string CFieldF144 = "F144";

    private System.Double? _f145;

    public const string CFieldF145 = "F145";

    private System.Double? _f146;

    public const string CFieldF146 = "F146";

    /// <summary>
    /// Text of F147, which like F134 has no length limit.
    /// </summary>
    private System.String _f147;

    public const string CFieldF147 = "F147";

    /// <summary>
    /// Lone nullable double F148.
    /// </summary>
    private System.Double? _f148;

    public const string CFieldF148 = "F148";

    /// <summary>
    /// Text of F149, limited to 10.
    /// </summary>
    private System.String _f149;

    public const string CFieldF149 = "F149";
    public const int CF149MaxLength = 10;

    /// <summary>
    /// Long run of nullable doubles, F150 to F183, all with the same unchecked setter pattern.
    /// </summary>
    private System.Double? _f150;

    public const string CFieldF150 = "F150";

    private System.Double? _f151;

    public const string CFieldF151 = "F151";

    private System.Double? _f152;

    public const string CFieldF152 = "F152";

    private System.Double? _f153;

    public const string CFieldF153 = "F153";

    private System.Double? _f154;

    public const string CFieldF154 = "F154";

    private System.Double? _f155;

    public const string CFieldF155 = "F155";

    private System.Double? _f156;

    public const string CFieldF156 = "F156";

    private System.Double? _f157;

    public const string CFieldF157 = "F157";

    private System.Double? _f158;

    public const string CFieldF158 = "F158";

    private System.Double? _f159;

    public const string CFieldF159 = "F159";

    private System.Double? _f160;

    public const string CFieldF160 = "F160";

    private System.Double? _f161;

    public const string CFieldF161 = "F161";

    private System.Double? _f162;

    public const string CFieldF162 = "F162";

    private System.Double? _f163;

    public const string CFieldF163 = "F163";

    private System.Double? _f164;

    public const string CFieldF164 = "F164";

    private System.Double? _f165;

    public const string CFieldF165 = "F165";

    private System.Double? _f166;

    public const string CFieldF166 = "F166";

    private System.Double? _f167;

    public const string CFieldF167 = "F167";

    private System.Double? _f168;

    public const string CFieldF168 = "F168";

    private System.Double? _f169;

    public const string CFieldF169 = "F169";

    private System.Double? _f170;

    public const string CFieldF170 = "F170";

    private System.Double? _f171;

    public const string CFieldF171 = "F171";

    private System.Double? _f172;

    public const string CFieldF172 = "F172";

    private System.Double? _f173;

    public const string CFieldF173 = "F173";

    private System.Double? _f174;

    public const string CFieldF174 = "F174";

    private System.Double? _f175;

    public const string CFieldF175 = "F175";

    private System.Double? _f176;

    public const string CFieldF176 = "F176";

    private System.Double? _f177;

    public const string CFieldF177 = "F177";

    private System.Double? _f178;

    public const string CFieldF178 = "F178";

    private System.Double? _f179;

    public const string CFieldF179 = "F179";

    private System.Double? _f180;

    public const string CFieldF180 = "F180";

    private System.Double? _f181;

    public const string CFieldF181 = "F181";

    private System.Double? _f182;

    public const string CFieldF182 = "F182";

    private System.Double? _f183;

    public const string CFieldF183 = "F183";

    /// <summary>
    /// Text of F261, limited to 255. The field numbers jump from F183 to F261, but nothing in this
    /// class depends on the numbering.
    /// </summary>
    private System.String _f261;

    public const string CFieldF261 = "F261";
    public const int CF261MaxLength = 255;

    /// <summary>
    /// Text of F262, limited to 20.
    /// </summary>
    private System.String _f262;

    public const string CFieldF262 = "F262";
    public const int CF262MaxLength = 20;

    /// <summary>
    /// Row-version bytes. GetRowVersion and SetRowVersion convert them to and from a 64-bit number
    /// for the base class. The setter compares them by content, not by reference.
    /// </summary>
    private byte[] _sSMA_TimeStamp;

    /// <summary>
    /// Column name of the row-version bytes, used for the ordinal lookup and for edit
    /// notifications.
    /// </summary>
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
    #endregion
    
    #region "Properties"
    /// <summary>
    /// Reports whether the object has a key without triggering assignment. It reads _iD directly
    /// instead of ID, so calling it never runs GetNextId. A loaded object (IsNew false) always
    /// counts, whatever its key. A new object counts only when a positive key is already stored:
    /// for example, IsNew true with _iD 0 returns false, and IsNew true with _iD 7 returns true.
    /// </summary>
    public override bool HasId()
    {
      return !IsNew || _iD > 0;
    }

    /// <summary>
    /// Unlike HasId, this goes through the ID getter. On a new object without a key, the first call
    /// assigns one via GetNextId as a side effect.
    /// </summary>
    public override int GetId()
    {
      return ID;
    }
    
    /// <summary>
    /// Primary key with lazy assignment for new objects. Reading it may write _iD. Writing it goes
    /// through the usual edit-tracking sequence.
    /// </summary>
    public virtual int ID
    {
      get
      {
        // Both conditions must hold. A loaded row keeps whatever key it was read with, even 0. A
        // new row that already got a positive key keeps it, so repeated reads return the same
        // number instead of drawing a new one each time.
        if (_iD <= 0 && IsNew)
        {
          // The current value of _iD (0 or negative) is passed to GetNextId, whose result becomes
          // the key. This write bypasses BeginEdit and OnPropertyChanged.
          _iD = GetNextId(_iD);
        }
        return _iD;
      }
      set
      {
        // Assigning the key it already has is a no-op: no edit is opened and no notification
        // fires.
        if (_iD != value)
        {
          // BeginEdit runs before the field changes, so whatever it records sees the old key. The
          // same order (BeginEdit, then store, then OnPropertyChanged) is repeated in every setter
          // below.
          BeginEdit<Bauspartarife>(CFieldID);
          _iD = value;
          // The first argument is null here and in every other setter. Only the column name
          // identifies what changed.
          OnPropertyChanged(null,CFieldID);
        }
      }
    }
    
    /// <summary>
    /// Text property with a length guard. Assigning a different string opens an edit, lets
    /// CheckStringLength adjust the value, stores it and notifies.
    /// </summary>
    public virtual System.String F001
    {
      get
      {
        return _f001;
      }
      set
      {
        // The inequality test uses the incoming value before CheckStringLength sees it. A string
        // that differs from the stored one opens an edit even if checking would turn it into the
        // stored text.
        if (_f001 != value)
        {
          // The edit is opened with the column name so the base class can tie the change to F001.
          BeginEdit<Bauspartarife>(CFieldF001);
          // Limit 50. The value is passed by ref, so the text stored on the next line is whatever
          // CheckStringLength leaves in it, which need not be the caller's string.
          CheckStringLength(F001MaxLength, ref value, CFieldF001);
          // The store comes after the check, so the field never holds text that has not gone
          // through CheckStringLength on this path.
          _f001 = value;
          // Notification comes last, after the field already holds the new text, so handlers
          // reading F001 see the updated value.
          OnPropertyChanged(null,CFieldF001);
        }
      }
    }

    /// <summary>
    /// Instance accessor for the constant. The setter reads the limit through this property, while
    /// the safe setters read the constant directly. Both paths end up at 50.
    /// </summary>
    public int F001MaxLength
    {
      get
      {
        return CF001MaxLength; 
      }
    }

    /// <summary>
    /// Convenience overload that never throws for length: it asks for silent cutting, then returns
    /// whatever the two-argument overload reports.
    /// </summary>
    public bool SetF001Safe(string newContent)
    {
      return SetF001Safe(newContent, false);
    }

    /// <summary>
    /// Sets F001 from text that may be too long. The input goes through CutStringToLength with
    /// limit 50, and the result reports whether a cut happened. When a cut is reported, exceptOnCut
    /// decides between throwing and storing the shortened text. For example, if a cut is reported
    /// and exceptOnCut is false, F001 receives the shortened text and the method returns true. With
    /// exceptOnCut true, the same input throws and F001 keeps its old value.
    /// </summary>
    public bool SetF001Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      // CutStringToLength comes from Rendazo.Utils. Its out flag, not a length comparison made
      // here, decides which branch runs below.
      string valueAfterCut = newContent.CutStringToLength(CF001MaxLength, out itWasCut);
      // Both conditions are needed: a cut with exceptOnCut false falls through to the assignment,
      // and no cut never throws.
      if (itWasCut && exceptOnCut)
      {
        // The exception is thrown before the property is touched, so no BeginEdit or
        // OnPropertyChanged happens for a rejected value. MaxLength carries the limit of 50 to the
        // catcher.
        throw new StringPropertyToLongException { PropertyName = F001, MaxLength = CF001MaxLength};
      }
      // Assigning through the property rather than the field keeps edit tracking. The setter runs
      // CheckStringLength again on the already-cut text and skips everything if that text equals
      // the current value.
      F001 = valueAfterCut;
      // The result reports only whether the input was cut. It does not say whether F001 actually
      // changed: an uncut value equal to the current one still returns false and changes nothing.
      return itWasCut;
    }
    
    /// <summary>
    /// Same guarded text pattern as F001, with limit 30 taken from F002MaxLength.
    /// </summary>
    public virtual System.String F002
    {
      get
      {
        return _f002;
      }
      set
      {
        if (_f002 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF002);
          CheckStringLength(F002MaxLength, ref value, CFieldF002);
          _f002 = value;
          OnPropertyChanged(null,CFieldF002);
        }
      }
    }

    public int F002MaxLength
    {
      get
      {
        return CF002MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut form for F002. It returns true when CutStringToLength reported a cut for limit
    /// 30.
    /// </summary>
    public bool SetF002Safe(string newContent)
    {
      return SetF002Safe(newContent, false);
    }

    /// <summary>
    /// With limit 30: if a cut is reported and exceptOnCut is true, StringPropertyToLongException
    /// leaves F002 unchanged. Otherwise the possibly shortened text goes through the F002 setter
    /// and the cut flag is returned.
    /// </summary>
    public bool SetF002Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF002MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F002, MaxLength = CF002MaxLength};
      }
      F002 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20. Changes are recorded under CFieldF003.
    /// </summary>
    public virtual System.String F003
    {
      get
      {
        return _f003;
      }
      set
      {
        if (_f003 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF003);
          CheckStringLength(F003MaxLength, ref value, CFieldF003);
          _f003 = value;
          OnPropertyChanged(null,CFieldF003);
        }
      }
    }

    public int F003MaxLength
    {
      get
      {
        return CF003MaxLength; 
      }
    }

    /// <summary>
    /// Calls the two-argument overload with exceptOnCut false, so an over-long value is stored cut
    /// instead of rejected.
    /// </summary>
    public bool SetF003Safe(string newContent)
    {
      return SetF003Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. The exception branch runs only when both the cut flag and exceptOnCut are true;
    /// every other case assigns through the F003 setter.
    /// </summary>
    public bool SetF003Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF003MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F003, MaxLength = CF003MaxLength};
      }
      F003 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20, the same limit as F003 but a separate constant, so the
    /// two can diverge.
    /// </summary>
    public virtual System.String F004
    {
      get
      {
        return _f004;
      }
      set
      {
        if (_f004 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF004);
          CheckStringLength(F004MaxLength, ref value, CFieldF004);
          _f004 = value;
          OnPropertyChanged(null,CFieldF004);
        }
      }
    }

    public int F004MaxLength
    {
      get
      {
        return CF004MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry point for F004. Its return value tells the caller whether CutStringToLength
    /// shortened the input.
    /// </summary>
    public bool SetF004Safe(string newContent)
    {
      return SetF004Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. A rejected value raises an exception before any edit is opened; an accepted one
    /// passes through the F004 setter, which checks the length once more.
    /// </summary>
    public bool SetF004Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF004MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F004, MaxLength = CF004MaxLength};
      }
      F004 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 255, the widest text columns besides F006 and F261.
    /// </summary>
    public virtual System.String F005
    {
      get
      {
        return _f005;
      }
      set
      {
        if (_f005 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF005);
          CheckStringLength(F005MaxLength, ref value, CFieldF005);
          _f005 = value;
          OnPropertyChanged(null,CFieldF005);
        }
      }
    }

    public int F005MaxLength
    {
      get
      {
        return CF005MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut form for F005 with limit 255.
    /// </summary>
    public bool SetF005Safe(string newContent)
    {
      return SetF005Safe(newContent, false);
    }

    /// <summary>
    /// Limit 255. With exceptOnCut true, an input that CutStringToLength reports as cut throws, and
    /// F005 keeps its old text.
    /// </summary>
    public bool SetF005Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF005MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F005, MaxLength = CF005MaxLength};
      }
      F005 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 255. The check and the notification use CFieldF006.
    /// </summary>
    public virtual System.String F006
    {
      get
      {
        return _f006;
      }
      set
      {
        if (_f006 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF006);
          CheckStringLength(F006MaxLength, ref value, CFieldF006);
          _f006 = value;
          OnPropertyChanged(null,CFieldF006);
        }
      }
    }

    public int F006MaxLength
    {
      get
      {
        return CF006MaxLength; 
      }
    }

    /// <summary>
    /// Delegates with exceptOnCut false: over-long input is shortened and stored, and the call
    /// returns true.
    /// </summary>
    public bool SetF006Safe(string newContent)
    {
      return SetF006Safe(newContent, false);
    }

    /// <summary>
    /// Limit 255. The cut flag drives both the exception branch and the return value.
    /// </summary>
    public bool SetF006Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF006MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F006, MaxLength = CF006MaxLength};
      }
      F006 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F007
    {
      get
      {
        return _f007;
      }
      set
      {
        if (_f007 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF007);
          CheckStringLength(F007MaxLength, ref value, CFieldF007);
          _f007 = value;
          OnPropertyChanged(null,CFieldF007);
        }
      }
    }

    public int F007MaxLength
    {
      get
      {
        return CF007MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut form for F007. It never throws for length.
    /// </summary>
    public bool SetF007Safe(string newContent)
    {
      return SetF007Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. Because the assignment goes through the F007 setter, a shortened value equal to
    /// the stored text causes no edit, yet the method still returns true.
    /// </summary>
    public bool SetF007Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF007MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F007, MaxLength = CF007MaxLength};
      }
      F007 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Nullable double with no validation. The lifted != treats null and null as equal and null and
    /// any number as different. NaN compares unequal even to itself, so assigning NaN over NaN
    /// opens an edit each time.
    /// </summary>
    public virtual System.Double? F008
    {
      get
      {
        return _f008;
      }
      set
      {
        if (_f008 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF008);
          _f008 = value;
          OnPropertyChanged(null,CFieldF008);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F009
    {
      get
      {
        return _f009;
      }
      set
      {
        if (_f009 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF009);
          CheckStringLength(F009MaxLength, ref value, CFieldF009);
          _f009 = value;
          OnPropertyChanged(null,CFieldF009);
        }
      }
    }

    public int F009MaxLength
    {
      get
      {
        return CF009MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut form for F009, limit 10.
    /// </summary>
    public bool SetF009Safe(string newContent)
    {
      return SetF009Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. When exceptOnCut is true and a cut is reported, the throw happens before the F009
    /// setter, so nothing is recorded.
    /// </summary>
    public bool SetF009Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF009MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F009, MaxLength = CF009MaxLength};
      }
      F009 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F010
    {
      get
      {
        return _f010;
      }
      set
      {
        if (_f010 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF010);
          CheckStringLength(F010MaxLength, ref value, CFieldF010);
          _f010 = value;
          OnPropertyChanged(null,CFieldF010);
        }
      }
    }

    public int F010MaxLength
    {
      get
      {
        return CF010MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F010.
    /// </summary>
    public bool SetF010Safe(string newContent)
    {
      return SetF010Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The same flow as SetF001Safe applies, targeting F010.
    /// </summary>
    public bool SetF010Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF010MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F010, MaxLength = CF010MaxLength};
      }
      F010 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F011
    {
      get
      {
        return _f011;
      }
      set
      {
        if (_f011 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF011);
          CheckStringLength(F011MaxLength, ref value, CFieldF011);
          _f011 = value;
          OnPropertyChanged(null,CFieldF011);
        }
      }
    }

    public int F011MaxLength
    {
      get
      {
        return CF011MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F011. It returns the cut flag from the overload.
    /// </summary>
    public bool SetF011Safe(string newContent)
    {
      return SetF011Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The output is either an exception with MaxLength 50 or an assignment through the
    /// F011 setter.
    /// </summary>
    public bool SetF011Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF011MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F011, MaxLength = CF011MaxLength};
      }
      F011 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of five plain nullable doubles. Setting 2.5 over 2.5 is ignored; setting null over 2.5
    /// opens an edit and notifies under CFieldF012.
    /// </summary>
    public virtual System.Double? F012
    {
      get
      {
        return _f012;
      }
      set
      {
        if (_f012 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF012);
          _f012 = value;
          OnPropertyChanged(null,CFieldF012);
        }
      }
    }
    
    /// <summary>
    /// Plain nullable double. There is no range or sign check, so negative values and infinities
    /// are stored as given.
    /// </summary>
    public virtual System.Double? F013
    {
      get
      {
        return _f013;
      }
      set
      {
        if (_f013 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF013);
          _f013 = value;
          OnPropertyChanged(null,CFieldF013);
        }
      }
    }
    
    /// <summary>
    /// Plain nullable double. Change detection uses the lifted != on double?.
    /// </summary>
    public virtual System.Double? F014
    {
      get
      {
        return _f014;
      }
      set
      {
        if (_f014 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF014);
          _f014 = value;
          OnPropertyChanged(null,CFieldF014);
        }
      }
    }
    
    /// <summary>
    /// Plain nullable double that follows the same BeginEdit, store, OnPropertyChanged order.
    /// </summary>
    public virtual System.Double? F015
    {
      get
      {
        return _f015;
      }
      set
      {
        if (_f015 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF015);
          _f015 = value;
          OnPropertyChanged(null,CFieldF015);
        }
      }
    }
    
    /// <summary>
    /// Last of the F012 to F016 run of nullable doubles.
    /// </summary>
    public virtual System.Double? F016
    {
      get
      {
        return _f016;
      }
      set
      {
        if (_f016 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF016);
          _f016 = value;
          OnPropertyChanged(null,CFieldF016);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F017
    {
      get
      {
        return _f017;
      }
      set
      {
        if (_f017 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF017);
          CheckStringLength(F017MaxLength, ref value, CFieldF017);
          _f017 = value;
          OnPropertyChanged(null,CFieldF017);
        }
      }
    }

    public int F017MaxLength
    {
      get
      {
        return CF017MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F017.
    /// </summary>
    public bool SetF017Safe(string newContent)
    {
      return SetF017Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. If CutStringToLength flags a cut and exceptOnCut is true, the exception reports
    /// MaxLength 10 and F017 is left alone.
    /// </summary>
    public bool SetF017Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF017MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F017, MaxLength = CF017MaxLength};
      }
      F017 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F018
    {
      get
      {
        return _f018;
      }
      set
      {
        if (_f018 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF018);
          CheckStringLength(F018MaxLength, ref value, CFieldF018);
          _f018 = value;
          OnPropertyChanged(null,CFieldF018);
        }
      }
    }

    public int F018MaxLength
    {
      get
      {
        return CF018MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F018.
    /// </summary>
    public bool SetF018Safe(string newContent)
    {
      return SetF018Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The shortened text is applied through the F018 setter, so edit tracking and
    /// notification still happen.
    /// </summary>
    public bool SetF018Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF018MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F018, MaxLength = CF018MaxLength};
      }
      F018 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Nullable double, first of F019 to F021, stored without validation.
    /// </summary>
    public virtual System.Double? F019
    {
      get
      {
        return _f019;
      }
      set
      {
        if (_f019 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF019);
          _f019 = value;
          OnPropertyChanged(null,CFieldF019);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. An unchanged value, including null over null, skips BeginEdit.
    /// </summary>
    public virtual System.Double? F020
    {
      get
      {
        return _f020;
      }
      set
      {
        if (_f020 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF020);
          _f020 = value;
          OnPropertyChanged(null,CFieldF020);
        }
      }
    }
    
    /// <summary>
    /// Nullable double ending the short F019 to F021 run.
    /// </summary>
    public virtual System.Double? F021
    {
      get
      {
        return _f021;
      }
      set
      {
        if (_f021 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF021);
          _f021 = value;
          OnPropertyChanged(null,CFieldF021);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with the class's only limit of 100.
    /// </summary>
    public virtual System.String F022
    {
      get
      {
        return _f022;
      }
      set
      {
        if (_f022 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF022);
          CheckStringLength(F022MaxLength, ref value, CFieldF022);
          _f022 = value;
          OnPropertyChanged(null,CFieldF022);
        }
      }
    }

    public int F022MaxLength
    {
      get
      {
        return CF022MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F022, limit 100.
    /// </summary>
    public bool SetF022Safe(string newContent)
    {
      return SetF022Safe(newContent, false);
    }

    /// <summary>
    /// Limit 100. The flow matches the other safe setters: cut, optionally throw, assign through
    /// the F022 setter, return the flag.
    /// </summary>
    public bool SetF022Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF022MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F022, MaxLength = CF022MaxLength};
      }
      F022 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F023
    {
      get
      {
        return _f023;
      }
      set
      {
        if (_f023 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF023);
          CheckStringLength(F023MaxLength, ref value, CFieldF023);
          _f023 = value;
          OnPropertyChanged(null,CFieldF023);
        }
      }
    }

    public int F023MaxLength
    {
      get
      {
        return CF023MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F023.
    /// </summary>
    public bool SetF023Safe(string newContent)
    {
      return SetF023Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. An exception is possible only when the caller passes exceptOnCut true.
    /// </summary>
    public bool SetF023Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF023MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F023, MaxLength = CF023MaxLength};
      }
      F023 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F024
    {
      get
      {
        return _f024;
      }
      set
      {
        if (_f024 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF024);
          CheckStringLength(F024MaxLength, ref value, CFieldF024);
          _f024 = value;
          OnPropertyChanged(null,CFieldF024);
        }
      }
    }

    public int F024MaxLength
    {
      get
      {
        return CF024MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F024.
    /// </summary>
    public bool SetF024Safe(string newContent)
    {
      return SetF024Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. Nothing is assigned when the method throws.
    /// </summary>
    public bool SetF024Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF024MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F024, MaxLength = CF024MaxLength};
      }
      F024 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Lone nullable double between two text columns, with no validation.
    /// </summary>
    public virtual System.Double? F025
    {
      get
      {
        return _f025;
      }
      set
      {
        if (_f025 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF025);
          _f025 = value;
          OnPropertyChanged(null,CFieldF025);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F026
    {
      get
      {
        return _f026;
      }
      set
      {
        if (_f026 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF026);
          CheckStringLength(F026MaxLength, ref value, CFieldF026);
          _f026 = value;
          OnPropertyChanged(null,CFieldF026);
        }
      }
    }

    public int F026MaxLength
    {
      get
      {
        return CF026MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F026.
    /// </summary>
    public bool SetF026Safe(string newContent)
    {
      return SetF026Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The returned flag comes from CutStringToLength, not from comparing old and new
    /// F026.
    /// </summary>
    public bool SetF026Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF026MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F026, MaxLength = CF026MaxLength};
      }
      F026 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of three nullable doubles, F027 to F029.
    /// </summary>
    public virtual System.Double? F027
    {
      get
      {
        return _f027;
      }
      set
      {
        if (_f027 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF027);
          _f027 = value;
          OnPropertyChanged(null,CFieldF027);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with plain change detection.
    /// </summary>
    public virtual System.Double? F028
    {
      get
      {
        return _f028;
      }
      set
      {
        if (_f028 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF028);
          _f028 = value;
          OnPropertyChanged(null,CFieldF028);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F027 to F029 run.
    /// </summary>
    public virtual System.Double? F029
    {
      get
      {
        return _f029;
      }
      set
      {
        if (_f029 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF029);
          _f029 = value;
          OnPropertyChanged(null,CFieldF029);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F030
    {
      get
      {
        return _f030;
      }
      set
      {
        if (_f030 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF030);
          CheckStringLength(F030MaxLength, ref value, CFieldF030);
          _f030 = value;
          OnPropertyChanged(null,CFieldF030);
        }
      }
    }

    public int F030MaxLength
    {
      get
      {
        return CF030MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F030.
    /// </summary>
    public bool SetF030Safe(string newContent)
    {
      return SetF030Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. A shortened value is written through the F030 setter.
    /// </summary>
    public bool SetF030Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF030MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F030, MaxLength = CF030MaxLength};
      }
      F030 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Lone nullable double, set without checks.
    /// </summary>
    public virtual System.Double? F031
    {
      get
      {
        return _f031;
      }
      set
      {
        if (_f031 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF031);
          _f031 = value;
          OnPropertyChanged(null,CFieldF031);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F032
    {
      get
      {
        return _f032;
      }
      set
      {
        if (_f032 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF032);
          CheckStringLength(F032MaxLength, ref value, CFieldF032);
          _f032 = value;
          OnPropertyChanged(null,CFieldF032);
        }
      }
    }

    public int F032MaxLength
    {
      get
      {
        return CF032MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F032.
    /// </summary>
    public bool SetF032Safe(string newContent)
    {
      return SetF032Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. If a cut is reported and exceptOnCut is true, the exception carries MaxLength 20.
    /// </summary>
    public bool SetF032Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF032MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F032, MaxLength = CF032MaxLength};
      }
      F032 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of fifteen nullable doubles, F033 to F047. Each setter only compares, opens an edit,
    /// stores and notifies.
    /// </summary>
    public virtual System.Double? F033
    {
      get
      {
        return _f033;
      }
      set
      {
        if (_f033 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF033);
          _f033 = value;
          OnPropertyChanged(null,CFieldF033);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F034
    {
      get
      {
        return _f034;
      }
      set
      {
        if (_f034 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF034);
          _f034 = value;
          OnPropertyChanged(null,CFieldF034);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Null is a legal value and is stored as such.
    /// </summary>
    public virtual System.Double? F035
    {
      get
      {
        return _f035;
      }
      set
      {
        if (_f035 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF035);
          _f035 = value;
          OnPropertyChanged(null,CFieldF035);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Only a real change by lifted != reaches BeginEdit.
    /// </summary>
    public virtual System.Double? F036
    {
      get
      {
        return _f036;
      }
      set
      {
        if (_f036 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF036);
          _f036 = value;
          OnPropertyChanged(null,CFieldF036);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run, with no clamping.
    /// </summary>
    public virtual System.Double? F037
    {
      get
      {
        return _f037;
      }
      set
      {
        if (_f037 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF037);
          _f037 = value;
          OnPropertyChanged(null,CFieldF037);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Notification uses CFieldF038.
    /// </summary>
    public virtual System.Double? F038
    {
      get
      {
        return _f038;
      }
      set
      {
        if (_f038 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF038);
          _f038 = value;
          OnPropertyChanged(null,CFieldF038);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F039
    {
      get
      {
        return _f039;
      }
      set
      {
        if (_f039 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF039);
          _f039 = value;
          OnPropertyChanged(null,CFieldF039);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. BeginEdit sees the old value because it runs before the store.
    /// </summary>
    public virtual System.Double? F040
    {
      get
      {
        return _f040;
      }
      set
      {
        if (_f040 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF040);
          _f040 = value;
          OnPropertyChanged(null,CFieldF040);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F041
    {
      get
      {
        return _f041;
      }
      set
      {
        if (_f041 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF041);
          _f041 = value;
          OnPropertyChanged(null,CFieldF041);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no range limits.
    /// </summary>
    public virtual System.Double? F042
    {
      get
      {
        return _f042;
      }
      set
      {
        if (_f042 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF042);
          _f042 = value;
          OnPropertyChanged(null,CFieldF042);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F043
    {
      get
      {
        return _f043;
      }
      set
      {
        if (_f043 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF043);
          _f043 = value;
          OnPropertyChanged(null,CFieldF043);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. An identical value leaves edit state untouched.
    /// </summary>
    public virtual System.Double? F044
    {
      get
      {
        return _f044;
      }
      set
      {
        if (_f044 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF044);
          _f044 = value;
          OnPropertyChanged(null,CFieldF044);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F045
    {
      get
      {
        return _f045;
      }
      set
      {
        if (_f045 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF045);
          _f045 = value;
          OnPropertyChanged(null,CFieldF045);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second to last of the run.
    /// </summary>
    public virtual System.Double? F046
    {
      get
      {
        return _f046;
      }
      set
      {
        if (_f046 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF046);
          _f046 = value;
          OnPropertyChanged(null,CFieldF046);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F033 to F047 run.
    /// </summary>
    public virtual System.Double? F047
    {
      get
      {
        return _f047;
      }
      set
      {
        if (_f047 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF047);
          _f047 = value;
          OnPropertyChanged(null,CFieldF047);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F048
    {
      get
      {
        return _f048;
      }
      set
      {
        if (_f048 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF048);
          CheckStringLength(F048MaxLength, ref value, CFieldF048);
          _f048 = value;
          OnPropertyChanged(null,CFieldF048);
        }
      }
    }

    public int F048MaxLength
    {
      get
      {
        return CF048MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F048.
    /// </summary>
    public bool SetF048Safe(string newContent)
    {
      return SetF048Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The cut flag both selects the exception branch and becomes the result.
    /// </summary>
    public bool SetF048Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF048MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F048, MaxLength = CF048MaxLength};
      }
      F048 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of three nullable doubles, F049 to F051.
    /// </summary>
    public virtual System.Double? F049
    {
      get
      {
        return _f049;
      }
      set
      {
        if (_f049 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF049);
          _f049 = value;
          OnPropertyChanged(null,CFieldF049);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, set without validation.
    /// </summary>
    public virtual System.Double? F050
    {
      get
      {
        return _f050;
      }
      set
      {
        if (_f050 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF050);
          _f050 = value;
          OnPropertyChanged(null,CFieldF050);
        }
      }
    }
    
    /// <summary>
    /// Nullable double ending the F049 to F051 run.
    /// </summary>
    public virtual System.Double? F051
    {
      get
      {
        return _f051;
      }
      set
      {
        if (_f051 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF051);
          _f051 = value;
          OnPropertyChanged(null,CFieldF051);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F052
    {
      get
      {
        return _f052;
      }
      set
      {
        if (_f052 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF052);
          CheckStringLength(F052MaxLength, ref value, CFieldF052);
          _f052 = value;
          OnPropertyChanged(null,CFieldF052);
        }
      }
    }

    public int F052MaxLength
    {
      get
      {
        return CF052MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F052.
    /// </summary>
    public bool SetF052Safe(string newContent)
    {
      return SetF052Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. When no cut is reported, the text goes to the F052 setter unchanged and the method
    /// returns false.
    /// </summary>
    public bool SetF052Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF052MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F052, MaxLength = CF052MaxLength};
      }
      F052 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of seventeen nullable doubles, F053 to F069, all with the same unchecked setter.
    /// </summary>
    public virtual System.Double? F053
    {
      get
      {
        return _f053;
      }
      set
      {
        if (_f053 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF053);
          _f053 = value;
          OnPropertyChanged(null,CFieldF053);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F054
    {
      get
      {
        return _f054;
      }
      set
      {
        if (_f054 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF054);
          _f054 = value;
          OnPropertyChanged(null,CFieldF054);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. A change from 0 to null counts as a change.
    /// </summary>
    public virtual System.Double? F055
    {
      get
      {
        return _f055;
      }
      set
      {
        if (_f055 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF055);
          _f055 = value;
          OnPropertyChanged(null,CFieldF055);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F056
    {
      get
      {
        return _f056;
      }
      set
      {
        if (_f056 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF056);
          _f056 = value;
          OnPropertyChanged(null,CFieldF056);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with plain change tracking.
    /// </summary>
    public virtual System.Double? F057
    {
      get
      {
        return _f057;
      }
      set
      {
        if (_f057 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF057);
          _f057 = value;
          OnPropertyChanged(null,CFieldF057);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F058
    {
      get
      {
        return _f058;
      }
      set
      {
        if (_f058 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF058);
          _f058 = value;
          OnPropertyChanged(null,CFieldF058);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. The edit is opened under CFieldF059.
    /// </summary>
    public virtual System.Double? F059
    {
      get
      {
        return _f059;
      }
      set
      {
        if (_f059 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF059);
          _f059 = value;
          OnPropertyChanged(null,CFieldF059);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F060
    {
      get
      {
        return _f060;
      }
      set
      {
        if (_f060 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF060);
          _f060 = value;
          OnPropertyChanged(null,CFieldF060);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. No bounds are enforced.
    /// </summary>
    public virtual System.Double? F061
    {
      get
      {
        return _f061;
      }
      set
      {
        if (_f061 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF061);
          _f061 = value;
          OnPropertyChanged(null,CFieldF061);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F062
    {
      get
      {
        return _f062;
      }
      set
      {
        if (_f062 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF062);
          _f062 = value;
          OnPropertyChanged(null,CFieldF062);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Setting the same number twice notifies only once.
    /// </summary>
    public virtual System.Double? F063
    {
      get
      {
        return _f063;
      }
      set
      {
        if (_f063 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF063);
          _f063 = value;
          OnPropertyChanged(null,CFieldF063);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F064
    {
      get
      {
        return _f064;
      }
      set
      {
        if (_f064 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF064);
          _f064 = value;
          OnPropertyChanged(null,CFieldF064);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. The lifted comparison handles null on either side.
    /// </summary>
    public virtual System.Double? F065
    {
      get
      {
        return _f065;
      }
      set
      {
        if (_f065 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF065);
          _f065 = value;
          OnPropertyChanged(null,CFieldF065);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F066
    {
      get
      {
        return _f066;
      }
      set
      {
        if (_f066 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF066);
          _f066 = value;
          OnPropertyChanged(null,CFieldF066);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F067
    {
      get
      {
        return _f067;
      }
      set
      {
        if (_f067 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF067);
          _f067 = value;
          OnPropertyChanged(null,CFieldF067);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second to last of the run.
    /// </summary>
    public virtual System.Double? F068
    {
      get
      {
        return _f068;
      }
      set
      {
        if (_f068 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF068);
          _f068 = value;
          OnPropertyChanged(null,CFieldF068);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F053 to F069 run.
    /// </summary>
    public virtual System.Double? F069
    {
      get
      {
        return _f069;
      }
      set
      {
        if (_f069 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF069);
          _f069 = value;
          OnPropertyChanged(null,CFieldF069);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with the tightest limit, 5.
    /// </summary>
    public virtual System.String F070
    {
      get
      {
        return _f070;
      }
      set
      {
        if (_f070 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF070);
          CheckStringLength(F070MaxLength, ref value, CFieldF070);
          _f070 = value;
          OnPropertyChanged(null,CFieldF070);
        }
      }
    }

    public int F070MaxLength
    {
      get
      {
        return CF070MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F070. With a limit of only 5, typical longer inputs come back cut and
    /// the call returns true.
    /// </summary>
    public bool SetF070Safe(string newContent)
    {
      return SetF070Safe(newContent, false);
    }

    /// <summary>
    /// Limit 5. For example, a 7-character input with exceptOnCut false is shortened by
    /// CutStringToLength, stored through the F070 setter, and the method returns true. The same
    /// input with exceptOnCut true throws and leaves F070 as it was.
    /// </summary>
    public bool SetF070Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF070MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F070, MaxLength = CF070MaxLength};
      }
      F070 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of three nullable doubles, F071 to F073.
    /// </summary>
    public virtual System.Double? F071
    {
      get
      {
        return _f071;
      }
      set
      {
        if (_f071 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF071);
          _f071 = value;
          OnPropertyChanged(null,CFieldF071);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored unchecked.
    /// </summary>
    public virtual System.Double? F072
    {
      get
      {
        return _f072;
      }
      set
      {
        if (_f072 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF072);
          _f072 = value;
          OnPropertyChanged(null,CFieldF072);
        }
      }
    }
    
    /// <summary>
    /// Nullable double ending the F071 to F073 run.
    /// </summary>
    public virtual System.Double? F073
    {
      get
      {
        return _f073;
      }
      set
      {
        if (_f073 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF073);
          _f073 = value;
          OnPropertyChanged(null,CFieldF073);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F074
    {
      get
      {
        return _f074;
      }
      set
      {
        if (_f074 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF074);
          CheckStringLength(F074MaxLength, ref value, CFieldF074);
          _f074 = value;
          OnPropertyChanged(null,CFieldF074);
        }
      }
    }

    public int F074MaxLength
    {
      get
      {
        return CF074MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F074.
    /// </summary>
    public bool SetF074Safe(string newContent)
    {
      return SetF074Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. An over-long value that is rejected never reaches BeginEdit.
    /// </summary>
    public bool SetF074Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF074MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F074, MaxLength = CF074MaxLength};
      }
      F074 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of twenty nullable doubles, F075 to F094.
    /// </summary>
    public virtual System.Double? F075
    {
      get
      {
        return _f075;
      }
      set
      {
        if (_f075 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF075);
          _f075 = value;
          OnPropertyChanged(null,CFieldF075);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F076
    {
      get
      {
        return _f076;
      }
      set
      {
        if (_f076 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF076);
          _f076 = value;
          OnPropertyChanged(null,CFieldF076);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no validation.
    /// </summary>
    public virtual System.Double? F077
    {
      get
      {
        return _f077;
      }
      set
      {
        if (_f077 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF077);
          _f077 = value;
          OnPropertyChanged(null,CFieldF077);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F078
    {
      get
      {
        return _f078;
      }
      set
      {
        if (_f078 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF078);
          _f078 = value;
          OnPropertyChanged(null,CFieldF078);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Change detection uses lifted !=.
    /// </summary>
    public virtual System.Double? F079
    {
      get
      {
        return _f079;
      }
      set
      {
        if (_f079 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF079);
          _f079 = value;
          OnPropertyChanged(null,CFieldF079);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F080
    {
      get
      {
        return _f080;
      }
      set
      {
        if (_f080 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF080);
          _f080 = value;
          OnPropertyChanged(null,CFieldF080);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. The notification name is CFieldF081.
    /// </summary>
    public virtual System.Double? F081
    {
      get
      {
        return _f081;
      }
      set
      {
        if (_f081 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF081);
          _f081 = value;
          OnPropertyChanged(null,CFieldF081);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F082
    {
      get
      {
        return _f082;
      }
      set
      {
        if (_f082 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF082);
          _f082 = value;
          OnPropertyChanged(null,CFieldF082);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Null over null is not a change.
    /// </summary>
    public virtual System.Double? F083
    {
      get
      {
        return _f083;
      }
      set
      {
        if (_f083 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF083);
          _f083 = value;
          OnPropertyChanged(null,CFieldF083);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F084
    {
      get
      {
        return _f084;
      }
      set
      {
        if (_f084 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF084);
          _f084 = value;
          OnPropertyChanged(null,CFieldF084);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored as given.
    /// </summary>
    public virtual System.Double? F085
    {
      get
      {
        return _f085;
      }
      set
      {
        if (_f085 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF085);
          _f085 = value;
          OnPropertyChanged(null,CFieldF085);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F086
    {
      get
      {
        return _f086;
      }
      set
      {
        if (_f086 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF086);
          _f086 = value;
          OnPropertyChanged(null,CFieldF086);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. BeginEdit precedes the store.
    /// </summary>
    public virtual System.Double? F087
    {
      get
      {
        return _f087;
      }
      set
      {
        if (_f087 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF087);
          _f087 = value;
          OnPropertyChanged(null,CFieldF087);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F088
    {
      get
      {
        return _f088;
      }
      set
      {
        if (_f088 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF088);
          _f088 = value;
          OnPropertyChanged(null,CFieldF088);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no clamping.
    /// </summary>
    public virtual System.Double? F089
    {
      get
      {
        return _f089;
      }
      set
      {
        if (_f089 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF089);
          _f089 = value;
          OnPropertyChanged(null,CFieldF089);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F090
    {
      get
      {
        return _f090;
      }
      set
      {
        if (_f090 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF090);
          _f090 = value;
          OnPropertyChanged(null,CFieldF090);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. An unchanged value is ignored.
    /// </summary>
    public virtual System.Double? F091
    {
      get
      {
        return _f091;
      }
      set
      {
        if (_f091 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF091);
          _f091 = value;
          OnPropertyChanged(null,CFieldF091);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F092
    {
      get
      {
        return _f092;
      }
      set
      {
        if (_f092 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF092);
          _f092 = value;
          OnPropertyChanged(null,CFieldF092);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second to last of the run.
    /// </summary>
    public virtual System.Double? F093
    {
      get
      {
        return _f093;
      }
      set
      {
        if (_f093 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF093);
          _f093 = value;
          OnPropertyChanged(null,CFieldF093);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F075 to F094 run.
    /// </summary>
    public virtual System.Double? F094
    {
      get
      {
        return _f094;
      }
      set
      {
        if (_f094 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF094);
          _f094 = value;
          OnPropertyChanged(null,CFieldF094);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F095
    {
      get
      {
        return _f095;
      }
      set
      {
        if (_f095 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF095);
          CheckStringLength(F095MaxLength, ref value, CFieldF095);
          _f095 = value;
          OnPropertyChanged(null,CFieldF095);
        }
      }
    }

    public int F095MaxLength
    {
      get
      {
        return CF095MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F095.
    /// </summary>
    public bool SetF095Safe(string newContent)
    {
      return SetF095Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. The cut, the optional throw and the assignment through the F095 setter follow the
    /// same order as in the other safe setters.
    /// </summary>
    public bool SetF095Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF095MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F095, MaxLength = CF095MaxLength};
      }
      F095 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of seventeen nullable doubles, F096 to F112.
    /// </summary>
    public virtual System.Double? F096
    {
      get
      {
        return _f096;
      }
      set
      {
        if (_f096 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF096);
          _f096 = value;
          OnPropertyChanged(null,CFieldF096);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F097
    {
      get
      {
        return _f097;
      }
      set
      {
        if (_f097 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF097);
          _f097 = value;
          OnPropertyChanged(null,CFieldF097);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, set without checks.
    /// </summary>
    public virtual System.Double? F098
    {
      get
      {
        return _f098;
      }
      set
      {
        if (_f098 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF098);
          _f098 = value;
          OnPropertyChanged(null,CFieldF098);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F099
    {
      get
      {
        return _f099;
      }
      set
      {
        if (_f099 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF099);
          _f099 = value;
          OnPropertyChanged(null,CFieldF099);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. The lifted comparison decides whether an edit is opened.
    /// </summary>
    public virtual System.Double? F100
    {
      get
      {
        return _f100;
      }
      set
      {
        if (_f100 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF100);
          _f100 = value;
          OnPropertyChanged(null,CFieldF100);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F101
    {
      get
      {
        return _f101;
      }
      set
      {
        if (_f101 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF101);
          _f101 = value;
          OnPropertyChanged(null,CFieldF101);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no bounds.
    /// </summary>
    public virtual System.Double? F102
    {
      get
      {
        return _f102;
      }
      set
      {
        if (_f102 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF102);
          _f102 = value;
          OnPropertyChanged(null,CFieldF102);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F103
    {
      get
      {
        return _f103;
      }
      set
      {
        if (_f103 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF103);
          _f103 = value;
          OnPropertyChanged(null,CFieldF103);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Notification uses CFieldF104.
    /// </summary>
    public virtual System.Double? F104
    {
      get
      {
        return _f104;
      }
      set
      {
        if (_f104 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF104);
          _f104 = value;
          OnPropertyChanged(null,CFieldF104);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F105
    {
      get
      {
        return _f105;
      }
      set
      {
        if (_f105 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF105);
          _f105 = value;
          OnPropertyChanged(null,CFieldF105);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Assigning null clears it and counts as an edit if a number was stored.
    /// </summary>
    public virtual System.Double? F106
    {
      get
      {
        return _f106;
      }
      set
      {
        if (_f106 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF106);
          _f106 = value;
          OnPropertyChanged(null,CFieldF106);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F107
    {
      get
      {
        return _f107;
      }
      set
      {
        if (_f107 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF107);
          _f107 = value;
          OnPropertyChanged(null,CFieldF107);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored unchanged.
    /// </summary>
    public virtual System.Double? F108
    {
      get
      {
        return _f108;
      }
      set
      {
        if (_f108 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF108);
          _f108 = value;
          OnPropertyChanged(null,CFieldF108);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F109
    {
      get
      {
        return _f109;
      }
      set
      {
        if (_f109 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF109);
          _f109 = value;
          OnPropertyChanged(null,CFieldF109);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. A repeated value is skipped.
    /// </summary>
    public virtual System.Double? F110
    {
      get
      {
        return _f110;
      }
      set
      {
        if (_f110 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF110);
          _f110 = value;
          OnPropertyChanged(null,CFieldF110);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second to last of the run.
    /// </summary>
    public virtual System.Double? F111
    {
      get
      {
        return _f111;
      }
      set
      {
        if (_f111 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF111);
          _f111 = value;
          OnPropertyChanged(null,CFieldF111);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F096 to F112 run.
    /// </summary>
    public virtual System.Double? F112
    {
      get
      {
        return _f112;
      }
      set
      {
        if (_f112 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF112);
          _f112 = value;
          OnPropertyChanged(null,CFieldF112);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 50.
    /// </summary>
    public virtual System.String F113
    {
      get
      {
        return _f113;
      }
      set
      {
        if (_f113 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF113);
          CheckStringLength(F113MaxLength, ref value, CFieldF113);
          _f113 = value;
          OnPropertyChanged(null,CFieldF113);
        }
      }
    }

    public int F113MaxLength
    {
      get
      {
        return CF113MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F113.
    /// </summary>
    public bool SetF113Safe(string newContent)
    {
      return SetF113Safe(newContent, false);
    }

    /// <summary>
    /// Limit 50. A rejected value leaves F113 and its edit state unchanged.
    /// </summary>
    public bool SetF113Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF113MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F113, MaxLength = CF113MaxLength};
      }
      F113 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F114
    {
      get
      {
        return _f114;
      }
      set
      {
        if (_f114 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF114);
          CheckStringLength(F114MaxLength, ref value, CFieldF114);
          _f114 = value;
          OnPropertyChanged(null,CFieldF114);
        }
      }
    }

    public int F114MaxLength
    {
      get
      {
        return CF114MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F114.
    /// </summary>
    public bool SetF114Safe(string newContent)
    {
      return SetF114Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. The flag returned comes straight from CutStringToLength.
    /// </summary>
    public bool SetF114Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF114MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F114, MaxLength = CF114MaxLength};
      }
      F114 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Nullable double, first of F115 and F116.
    /// </summary>
    public virtual System.Double? F115
    {
      get
      {
        return _f115;
      }
      set
      {
        if (_f115 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF115);
          _f115 = value;
          OnPropertyChanged(null,CFieldF115);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second of F115 and F116.
    /// </summary>
    public virtual System.Double? F116
    {
      get
      {
        return _f116;
      }
      set
      {
        if (_f116 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF116);
          _f116 = value;
          OnPropertyChanged(null,CFieldF116);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F117
    {
      get
      {
        return _f117;
      }
      set
      {
        if (_f117 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF117);
          CheckStringLength(F117MaxLength, ref value, CFieldF117);
          _f117 = value;
          OnPropertyChanged(null,CFieldF117);
        }
      }
    }

    public int F117MaxLength
    {
      get
      {
        return CF117MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F117.
    /// </summary>
    public bool SetF117Safe(string newContent)
    {
      return SetF117Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. The exception branch needs both a reported cut and exceptOnCut true.
    /// </summary>
    public bool SetF117Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF117MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F117, MaxLength = CF117MaxLength};
      }
      F117 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F118
    {
      get
      {
        return _f118;
      }
      set
      {
        if (_f118 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF118);
          CheckStringLength(F118MaxLength, ref value, CFieldF118);
          _f118 = value;
          OnPropertyChanged(null,CFieldF118);
        }
      }
    }

    public int F118MaxLength
    {
      get
      {
        return CF118MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F118.
    /// </summary>
    public bool SetF118Safe(string newContent)
    {
      return SetF118Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. An accepted value goes through the F118 setter, which reruns CheckStringLength.
    /// </summary>
    public bool SetF118Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF118MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F118, MaxLength = CF118MaxLength};
      }
      F118 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Nullable double, first of F119 and F120.
    /// </summary>
    public virtual System.Double? F119
    {
      get
      {
        return _f119;
      }
      set
      {
        if (_f119 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF119);
          _f119 = value;
          OnPropertyChanged(null,CFieldF119);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second of F119 and F120.
    /// </summary>
    public virtual System.Double? F120
    {
      get
      {
        return _f120;
      }
      set
      {
        if (_f120 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF120);
          _f120 = value;
          OnPropertyChanged(null,CFieldF120);
        }
      }
    }
    
    /// <summary>
    /// Nullable date whose setter clamps into the PocoBase date range before storing. Null is
    /// stored as null and is never clamped.
    /// </summary>
    public virtual System.DateTime? F121
    {
      get
      {
        return _f121;
      }
      set
      {
        // Two ways in. The value differs from the stored one, or the stored one is
        // DateTime.MinValue. In the second case even assigning the same value again opens an edit
        // and runs the clamp. The inequality test uses the value before clamping.
        if (_f121 != value || _f121 == DateTime.MinValue)
        {
          BeginEdit<Bauspartarife>(CFieldF121);
          // Only non-null dates are clamped; without this guard the comparisons below would have
          // to deal with null.
          if (value.HasValue)
          {
            // A date earlier than PocoBase.MinPocoDate is raised to that bound. For example,
            // DateTime.MinValue is stored as MinPocoDate if MinPocoDate is later than it.
            if (value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          // Stores the possibly clamped value, which may differ from what the caller assigned.
          _f121 = value;
          OnPropertyChanged(null,CFieldF121);
        }
      }
    }
    
    /// <summary>
    /// Nullable date clamped like F121, with its own edit and notification name.
    /// </summary>
    public virtual System.DateTime? F122
    {
      get
      {
        return _f122;
      }
      set
      {
        // Same entry rule as F121: a real change, or a stored DateTime.MinValue, lets the setter
        // proceed.
        if (_f122 != value || _f122 == DateTime.MinValue)
        {
          BeginEdit<Bauspartarife>(CFieldF122);
          // Null skips the clamp and is stored as null.
          if (value.HasValue)
          {
            // Dates below PocoBase.MinPocoDate are replaced by it.
            if (value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          _f122 = value;
          OnPropertyChanged(null,CFieldF122);
        }
      }
    }
    
    /// <summary>
    /// Nullable date, third of the clamped F121 to F124 group.
    /// </summary>
    public virtual System.DateTime? F123
    {
      get
      {
        return _f123;
      }
      set
      {
        // Comparison happens before clamping, so an out-of-range value that clamps to the stored
        // date still opens an edit.
        if (_f123 != value || _f123 == DateTime.MinValue)
        {
          BeginEdit<Bauspartarife>(CFieldF123);
          // The range check applies only when a date is present.
          if (value.HasValue)
          {
            // Lower bound from PocoBase.MinPocoDate.
            if (value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          _f123 = value;
          OnPropertyChanged(null,CFieldF123);
        }
      }
    }
    
    /// <summary>
    /// Nullable date, last of the clamped group. Values loaded from a reader are not clamped,
    /// because loading bypasses this setter.
    /// </summary>
    public virtual System.DateTime? F124
    {
      get
      {
        return _f124;
      }
      set
      {
        // A stored DateTime.MinValue forces the setter to run even for an equal assignment.
        if (_f124 != value || _f124 == DateTime.MinValue)
        {
          BeginEdit<Bauspartarife>(CFieldF124);
          // Null dates bypass both bounds.
          if (value.HasValue)
          {
            // Clamp to the lower bound PocoBase.MinPocoDate.
            if (value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          _f124 = value;
          OnPropertyChanged(null,CFieldF124);
        }
      }
    }
    
    /// <summary>
    /// First of nine nullable doubles, F125 to F133.
    /// </summary>
    public virtual System.Double? F125
    {
      get
      {
        return _f125;
      }
      set
      {
        if (_f125 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF125);
          _f125 = value;
          OnPropertyChanged(null,CFieldF125);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F125 to F133 run.
    /// </summary>
    public virtual System.Double? F126
    {
      get
      {
        return _f126;
      }
      set
      {
        if (_f126 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF126);
          _f126 = value;
          OnPropertyChanged(null,CFieldF126);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, set without validation.
    /// </summary>
    public virtual System.Double? F127
    {
      get
      {
        return _f127;
      }
      set
      {
        if (_f127 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF127);
          _f127 = value;
          OnPropertyChanged(null,CFieldF127);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F125 to F133 run.
    /// </summary>
    public virtual System.Double? F128
    {
      get
      {
        return _f128;
      }
      set
      {
        if (_f128 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF128);
          _f128 = value;
          OnPropertyChanged(null,CFieldF128);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. An unchanged value is ignored.
    /// </summary>
    public virtual System.Double? F129
    {
      get
      {
        return _f129;
      }
      set
      {
        if (_f129 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF129);
          _f129 = value;
          OnPropertyChanged(null,CFieldF129);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F125 to F133 run.
    /// </summary>
    public virtual System.Double? F130
    {
      get
      {
        return _f130;
      }
      set
      {
        if (_f130 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF130);
          _f130 = value;
          OnPropertyChanged(null,CFieldF130);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Notification uses CFieldF131.
    /// </summary>
    public virtual System.Double? F131
    {
      get
      {
        return _f131;
      }
      set
      {
        if (_f131 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF131);
          _f131 = value;
          OnPropertyChanged(null,CFieldF131);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F125 to F133 run.
    /// </summary>
    public virtual System.Double? F132
    {
      get
      {
        return _f132;
      }
      set
      {
        if (_f132 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF132);
          _f132 = value;
          OnPropertyChanged(null,CFieldF132);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F125 to F133 run.
    /// </summary>
    public virtual System.Double? F133
    {
      get
      {
        return _f133;
      }
      set
      {
        if (_f133 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF133);
          _f133 = value;
          OnPropertyChanged(null,CFieldF133);
        }
      }
    }
    
    /// <summary>
    /// Text property without a length limit: the setter has no CheckStringLength call, only change
    /// detection, BeginEdit, store and notification.
    /// </summary>
    public virtual System.String F134
    {
      get
      {
        return _f134;
      }
      set
      {
        if (_f134 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF134);
          _f134 = value;
          OnPropertyChanged(null,CFieldF134);
        }
      }
    }

    /// <summary>
    /// Kept for the same calling shape as the bounded columns; it simply forwards to the
    /// two-argument overload.
    /// </summary>
    public bool SetF134Safe(string newContent)
    {
      return SetF134Safe(newContent, false);
    }

    /// <summary>
    /// With no limit to enforce, exceptOnCut is ignored. The text is assigned through the F134
    /// setter and the method always returns false, because nothing is ever reported as cut.
    /// </summary>
    public bool SetF134Safe(string newContent, bool exceptOnCut)
    {
      F134 = newContent;
      return false;
    }
    
    /// <summary>
    /// Lone nullable double, stored unchecked.
    /// </summary>
    public virtual System.Double? F135
    {
      get
      {
        return _f135;
      }
      set
      {
        if (_f135 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF135);
          _f135 = value;
          OnPropertyChanged(null,CFieldF135);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 20.
    /// </summary>
    public virtual System.String F136
    {
      get
      {
        return _f136;
      }
      set
      {
        if (_f136 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF136);
          CheckStringLength(F136MaxLength, ref value, CFieldF136);
          _f136 = value;
          OnPropertyChanged(null,CFieldF136);
        }
      }
    }

    public int F136MaxLength
    {
      get
      {
        return CF136MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F136.
    /// </summary>
    public bool SetF136Safe(string newContent)
    {
      return SetF136Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. An input reported as cut throws only if exceptOnCut is true.
    /// </summary>
    public bool SetF136Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF136MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F136, MaxLength = CF136MaxLength};
      }
      F136 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F137
    {
      get
      {
        return _f137;
      }
      set
      {
        if (_f137 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF137);
          CheckStringLength(F137MaxLength, ref value, CFieldF137);
          _f137 = value;
          OnPropertyChanged(null,CFieldF137);
        }
      }
    }

    public int F137MaxLength
    {
      get
      {
        return CF137MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F137.
    /// </summary>
    public bool SetF137Safe(string newContent)
    {
      return SetF137Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. The assignment uses the F137 setter so changes are tracked.
    /// </summary>
    public bool SetF137Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF137MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F137, MaxLength = CF137MaxLength};
      }
      F137 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F138
    {
      get
      {
        return _f138;
      }
      set
      {
        if (_f138 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF138);
          CheckStringLength(F138MaxLength, ref value, CFieldF138);
          _f138 = value;
          OnPropertyChanged(null,CFieldF138);
        }
      }
    }

    public int F138MaxLength
    {
      get
      {
        return CF138MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F138.
    /// </summary>
    public bool SetF138Safe(string newContent)
    {
      return SetF138Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. Thrown exceptions carry MaxLength 10.
    /// </summary>
    public bool SetF138Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF138MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F138, MaxLength = CF138MaxLength};
      }
      F138 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Lone nullable double, set without checks.
    /// </summary>
    public virtual System.Double? F139
    {
      get
      {
        return _f139;
      }
      set
      {
        if (_f139 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF139);
          _f139 = value;
          OnPropertyChanged(null,CFieldF139);
        }
      }
    }
    
    /// <summary>
    /// Nullable 16-bit integer. Both sides are widened to int? before comparing: null equals null,
    /// null differs from 0, and 3 equals 3.
    /// </summary>
    public virtual System.Int16? F140
    {
      get
      {
        return _f140;
      }
      set
      {
        // The casts keep null as null, so the comparison is the lifted int? inequality. Only a
        // different number, or a switch to or from null, reaches BeginEdit.
        if ((int?)_f140 != (int?)value)
        {
          BeginEdit<Bauspartarife>(CFieldF140);
          _f140 = value;
          OnPropertyChanged(null,CFieldF140);
        }
      }
    }
    
    /// <summary>
    /// Lone nullable double between the two short columns.
    /// </summary>
    public virtual System.Double? F141
    {
      get
      {
        return _f141;
      }
      set
      {
        if (_f141 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF141);
          _f141 = value;
          OnPropertyChanged(null,CFieldF141);
        }
      }
    }
    
    /// <summary>
    /// Nullable 16-bit integer handled like F140, compared as int?.
    /// </summary>
    public virtual System.Int16? F142
    {
      get
      {
        return _f142;
      }
      set
      {
        // Widening to int? cannot change the value, so equality is the same as comparing the short
        // values directly.
        if ((int?)_f142 != (int?)value)
        {
          BeginEdit<Bauspartarife>(CFieldF142);
          _f142 = value;
          OnPropertyChanged(null,CFieldF142);
        }
      }
    }
    
    /// <summary>
    /// First of four nullable doubles, F143 to F146.
    /// </summary>
    public virtual System.Double? F143
    {
      get
      {
        return _f143;
      }
      set
      {
        if (_f143 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF143);
          _f143 = value;
          OnPropertyChanged(null,CFieldF143);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F143 to F146 run.
    /// </summary>
    public virtual System.Double? F144
    {
      get
      {
        return _f144;
      }
      set
      {
        if (_f144 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF144);
          _f144 = value;
          OnPropertyChanged(null,CFieldF144);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored unchanged.
    /// </summary>
    public virtual System.Double? F145
    {
      get
      {
        return _f145;
      }
      set
      {
        if (_f145 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF145);
          _f145 = value;
          OnPropertyChanged(null,CFieldF145);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F143 to F146 run.
    /// </summary>
    public virtual System.Double? F146
    {
      get
      {
        return _f146;
      }
      set
      {
        if (_f146 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF146);
          _f146 = value;
          OnPropertyChanged(null,CFieldF146);
        }
      }
    }
    
    /// <summary>
    /// Second text property without a length limit. Any string, including an empty one or null, is
    /// stored as given once it differs.
    /// </summary>
    public virtual System.String F147
    {
      get
      {
        return _f147;
      }
      set
      {
        if (_f147 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF147);
          _f147 = value;
          OnPropertyChanged(null,CFieldF147);
        }
      }
    }

    /// <summary>
    /// Forwards to the two-argument overload.
    /// </summary>
    public bool SetF147Safe(string newContent)
    {
      return SetF147Safe(newContent, false);
    }

    /// <summary>
    /// Like SetF134Safe: exceptOnCut has no effect, the text goes through the F147 setter, and the
    /// result is always false.
    /// </summary>
    public bool SetF147Safe(string newContent, bool exceptOnCut)
    {
      F147 = newContent;
      return false;
    }
    
    /// <summary>
    /// Lone nullable double, set without checks.
    /// </summary>
    public virtual System.Double? F148
    {
      get
      {
        return _f148;
      }
      set
      {
        if (_f148 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF148);
          _f148 = value;
          OnPropertyChanged(null,CFieldF148);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 10.
    /// </summary>
    public virtual System.String F149
    {
      get
      {
        return _f149;
      }
      set
      {
        if (_f149 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF149);
          CheckStringLength(F149MaxLength, ref value, CFieldF149);
          _f149 = value;
          OnPropertyChanged(null,CFieldF149);
        }
      }
    }

    public int F149MaxLength
    {
      get
      {
        return CF149MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F149.
    /// </summary>
    public bool SetF149Safe(string newContent)
    {
      return SetF149Safe(newContent, false);
    }

    /// <summary>
    /// Limit 10. With exceptOnCut false, a cut input is stored shortened and true is returned.
    /// </summary>
    public bool SetF149Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF149MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F149, MaxLength = CF149MaxLength};
      }
      F149 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// First of thirty-four nullable doubles, F150 to F183, the longest run in the class.
    /// </summary>
    public virtual System.Double? F150
    {
      get
      {
        return _f150;
      }
      set
      {
        if (_f150 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF150);
          _f150 = value;
          OnPropertyChanged(null,CFieldF150);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F151
    {
      get
      {
        return _f151;
      }
      set
      {
        if (_f151 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF151);
          _f151 = value;
          OnPropertyChanged(null,CFieldF151);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored as given.
    /// </summary>
    public virtual System.Double? F152
    {
      get
      {
        return _f152;
      }
      set
      {
        if (_f152 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF152);
          _f152 = value;
          OnPropertyChanged(null,CFieldF152);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F153
    {
      get
      {
        return _f153;
      }
      set
      {
        if (_f153 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF153);
          _f153 = value;
          OnPropertyChanged(null,CFieldF153);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Change detection uses lifted !=.
    /// </summary>
    public virtual System.Double? F154
    {
      get
      {
        return _f154;
      }
      set
      {
        if (_f154 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF154);
          _f154 = value;
          OnPropertyChanged(null,CFieldF154);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F155
    {
      get
      {
        return _f155;
      }
      set
      {
        if (_f155 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF155);
          _f155 = value;
          OnPropertyChanged(null,CFieldF155);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no range check.
    /// </summary>
    public virtual System.Double? F156
    {
      get
      {
        return _f156;
      }
      set
      {
        if (_f156 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF156);
          _f156 = value;
          OnPropertyChanged(null,CFieldF156);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F157
    {
      get
      {
        return _f157;
      }
      set
      {
        if (_f157 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF157);
          _f157 = value;
          OnPropertyChanged(null,CFieldF157);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Null over null does nothing.
    /// </summary>
    public virtual System.Double? F158
    {
      get
      {
        return _f158;
      }
      set
      {
        if (_f158 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF158);
          _f158 = value;
          OnPropertyChanged(null,CFieldF158);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F159
    {
      get
      {
        return _f159;
      }
      set
      {
        if (_f159 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF159);
          _f159 = value;
          OnPropertyChanged(null,CFieldF159);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. The edit is opened under CFieldF160.
    /// </summary>
    public virtual System.Double? F160
    {
      get
      {
        return _f160;
      }
      set
      {
        if (_f160 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF160);
          _f160 = value;
          OnPropertyChanged(null,CFieldF160);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F161
    {
      get
      {
        return _f161;
      }
      set
      {
        if (_f161 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF161);
          _f161 = value;
          OnPropertyChanged(null,CFieldF161);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored unchecked.
    /// </summary>
    public virtual System.Double? F162
    {
      get
      {
        return _f162;
      }
      set
      {
        if (_f162 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF162);
          _f162 = value;
          OnPropertyChanged(null,CFieldF162);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F163
    {
      get
      {
        return _f163;
      }
      set
      {
        if (_f163 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF163);
          _f163 = value;
          OnPropertyChanged(null,CFieldF163);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. A repeated value is skipped.
    /// </summary>
    public virtual System.Double? F164
    {
      get
      {
        return _f164;
      }
      set
      {
        if (_f164 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF164);
          _f164 = value;
          OnPropertyChanged(null,CFieldF164);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F165
    {
      get
      {
        return _f165;
      }
      set
      {
        if (_f165 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF165);
          _f165 = value;
          OnPropertyChanged(null,CFieldF165);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, set without validation.
    /// </summary>
    public virtual System.Double? F166
    {
      get
      {
        return _f166;
      }
      set
      {
        if (_f166 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF166);
          _f166 = value;
          OnPropertyChanged(null,CFieldF166);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F167
    {
      get
      {
        return _f167;
      }
      set
      {
        if (_f167 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF167);
          _f167 = value;
          OnPropertyChanged(null,CFieldF167);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. BeginEdit runs before the store.
    /// </summary>
    public virtual System.Double? F168
    {
      get
      {
        return _f168;
      }
      set
      {
        if (_f168 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF168);
          _f168 = value;
          OnPropertyChanged(null,CFieldF168);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F169
    {
      get
      {
        return _f169;
      }
      set
      {
        if (_f169 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF169);
          _f169 = value;
          OnPropertyChanged(null,CFieldF169);
        }
      }
    }
    
    /// <summary>
    /// Nullable double with no bounds.
    /// </summary>
    public virtual System.Double? F170
    {
      get
      {
        return _f170;
      }
      set
      {
        if (_f170 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF170);
          _f170 = value;
          OnPropertyChanged(null,CFieldF170);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F171
    {
      get
      {
        return _f171;
      }
      set
      {
        if (_f171 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF171);
          _f171 = value;
          OnPropertyChanged(null,CFieldF171);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Notification uses CFieldF172.
    /// </summary>
    public virtual System.Double? F172
    {
      get
      {
        return _f172;
      }
      set
      {
        if (_f172 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF172);
          _f172 = value;
          OnPropertyChanged(null,CFieldF172);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F173
    {
      get
      {
        return _f173;
      }
      set
      {
        if (_f173 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF173);
          _f173 = value;
          OnPropertyChanged(null,CFieldF173);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, stored as given.
    /// </summary>
    public virtual System.Double? F174
    {
      get
      {
        return _f174;
      }
      set
      {
        if (_f174 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF174);
          _f174 = value;
          OnPropertyChanged(null,CFieldF174);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F175
    {
      get
      {
        return _f175;
      }
      set
      {
        if (_f175 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF175);
          _f175 = value;
          OnPropertyChanged(null,CFieldF175);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. An unchanged value is ignored.
    /// </summary>
    public virtual System.Double? F176
    {
      get
      {
        return _f176;
      }
      set
      {
        if (_f176 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF176);
          _f176 = value;
          OnPropertyChanged(null,CFieldF176);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F177
    {
      get
      {
        return _f177;
      }
      set
      {
        if (_f177 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF177);
          _f177 = value;
          OnPropertyChanged(null,CFieldF177);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, set without checks.
    /// </summary>
    public virtual System.Double? F178
    {
      get
      {
        return _f178;
      }
      set
      {
        if (_f178 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF178);
          _f178 = value;
          OnPropertyChanged(null,CFieldF178);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F179
    {
      get
      {
        return _f179;
      }
      set
      {
        if (_f179 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF179);
          _f179 = value;
          OnPropertyChanged(null,CFieldF179);
        }
      }
    }
    
    /// <summary>
    /// Nullable double. Null is stored as null.
    /// </summary>
    public virtual System.Double? F180
    {
      get
      {
        return _f180;
      }
      set
      {
        if (_f180 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF180);
          _f180 = value;
          OnPropertyChanged(null,CFieldF180);
        }
      }
    }
    
    /// <summary>
    /// Nullable double in the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F181
    {
      get
      {
        return _f181;
      }
      set
      {
        if (_f181 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF181);
          _f181 = value;
          OnPropertyChanged(null,CFieldF181);
        }
      }
    }
    
    /// <summary>
    /// Nullable double, second to last of the run.
    /// </summary>
    public virtual System.Double? F182
    {
      get
      {
        return _f182;
      }
      set
      {
        if (_f182 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF182);
          _f182 = value;
          OnPropertyChanged(null,CFieldF182);
        }
      }
    }
    
    /// <summary>
    /// Nullable double closing the F150 to F183 run.
    /// </summary>
    public virtual System.Double? F183
    {
      get
      {
        return _f183;
      }
      set
      {
        if (_f183 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF183);
          _f183 = value;
          OnPropertyChanged(null,CFieldF183);
        }
      }
    }
    
    /// <summary>
    /// Guarded text property with limit 255.
    /// </summary>
    public virtual System.String F261
    {
      get
      {
        return _f261;
      }
      set
      {
        if (_f261 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF261);
          CheckStringLength(F261MaxLength, ref value, CFieldF261);
          _f261 = value;
          OnPropertyChanged(null,CFieldF261);
        }
      }
    }

    public int F261MaxLength
    {
      get
      {
        return CF261MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F261, limit 255.
    /// </summary>
    public bool SetF261Safe(string newContent)
    {
      return SetF261Safe(newContent, false);
    }

    /// <summary>
    /// Limit 255. The flow is cut, optional throw, assignment through the F261 setter, then return
    /// of the flag.
    /// </summary>
    public bool SetF261Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF261MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F261, MaxLength = CF261MaxLength};
      }
      F261 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Guarded text property with limit 20, the last text column.
    /// </summary>
    public virtual System.String F262
    {
      get
      {
        return _f262;
      }
      set
      {
        if (_f262 != value)
        {
          BeginEdit<Bauspartarife>(CFieldF262);
          CheckStringLength(F262MaxLength, ref value, CFieldF262);
          _f262 = value;
          OnPropertyChanged(null,CFieldF262);
        }
      }
    }

    public int F262MaxLength
    {
      get
      {
        return CF262MaxLength; 
      }
    }

    /// <summary>
    /// Silent-cut entry for F262.
    /// </summary>
    public bool SetF262Safe(string newContent)
    {
      return SetF262Safe(newContent, false);
    }

    /// <summary>
    /// Limit 20. A rejected value throws before the F262 setter runs.
    /// </summary>
    public bool SetF262Safe(string newContent, bool exceptOnCut)
    {
      bool itWasCut;
      string valueAfterCut = newContent.CutStringToLength(CF262MaxLength, out itWasCut);
      if (itWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = F262, MaxLength = CF262MaxLength};
      }
      F262 = valueAfterCut;
      return itWasCut;
    }
    
    /// <summary>
    /// Row-version bytes with content-based change detection. SetRowVersion writes through this
    /// setter, so a new row version opens an edit and raises a notification like any other column.
    /// </summary>
    public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }
      set
      {
        // StructuralEqualityComparer compares the arrays element by element, so a new array with
        // the same bytes is not a change, and null against null is equal. A plain != on arrays
        // would compare references instead.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<Bauspartarife>(CFieldSSMA_TimeStamp);
          // The caller's array is stored by reference, so later changes to that array by the
          // caller show up here without passing through the setter.
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null,CFieldSSMA_TimeStamp);
        }
      }
    }
    #endregion
    #region Copy Methods

    /// <summary>
    /// Factory override. It returns a fresh, empty instance of this exact type, with no field
    /// values copied.
    /// </summary>
    protected override Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase CreatePoco()
    {
      return new Bauspartarife();
    }

    /// <summary>
    /// Override that adds nothing; all restoring is done by the base class.
    /// </summary>
    public override void RestorePocoState()
    {
      base.RestorePocoState();
    }

    /// <summary>
    /// Converts the stored bytes with PocoBase.ConvertByteArrayToUInt64, giving the base class the
    /// row version as a number.
    /// </summary>
    protected override ulong GetRowVersion() => PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
    /// <summary>
    /// Reverse of GetRowVersion. It assigns through the SSMA_TimeStamp property, so the structural
    /// comparison and edit tracking apply.
    /// </summary>
    protected override void SetRowVersion(ulong rowVersion) => SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);

    /// <summary>
    /// Override that only calls the base. This class defines no dependent sets of its own to reset.
    /// </summary>
    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
    }

    /// <summary>
    /// Copies every column from this object to another Bauspartarife by writing backing fields
    /// directly. The destination's setters never run, so it gets no BeginEdit, no
    /// OnPropertyChanged, no length check and no date clamp. Its values become exactly this
    /// object's.
    /// </summary>
    public override void CopyTo(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IPocoBase destination)
    {
      // The as cast yields null both for an object of another type and for a null argument, so
      // both end in the exception below.
      Bauspartarife dest = destination as Bauspartarife;
      // Any destination that is not a Bauspartarife is rejected before a single field is written,
      // so a failed call leaves the destination unchanged.
      if (dest == null)
      {
        // InvalidCastException is thrown for a null destination as well, not
        // ArgumentNullException.
        throw new InvalidCastException();
      }
      // Copies the raw key. The lazy ID getter is not involved, so a new source without a key
      // gives the destination 0 or less too.
      dest._iD = this._iD;
      dest._f001 = this._f001;
      dest._f002 = this._f002;
      dest._f003 = this._f003;
      dest._f004 = this._f004;
      dest._f005 = this._f005;
      dest._f006 = this._f006;
      dest._f007 = this._f007;
      dest._f008 = this._f008;
      dest._f009 = this._f009;
      dest._f010 = this._f010;
      dest._f011 = this._f011;
      dest._f012 = this._f012;
      dest._f013 = this._f013;
      dest._f014 = this._f014;
      dest._f015 = this._f015;
      dest._f016 = this._f016;
      dest._f017 = this._f017;
      dest._f018 = this._f018;
      dest._f019 = this._f019;
      dest._f020 = this._f020;
      dest._f021 = this._f021;
      dest._f022 = this._f022;
      dest._f023 = this._f023;
      dest._f024 = this._f024;
      dest._f025 = this._f025;
      dest._f026 = this._f026;
      dest._f027 = this._f027;
      dest._f028 = this._f028;
      dest._f029 = this._f029;
      dest._f030 = this._f030;
      dest._f031 = this._f031;
      dest._f032 = this._f032;
      dest._f033 = this._f033;
      dest._f034 = this._f034;
      dest._f035 = this._f035;
      dest._f036 = this._f036;
      dest._f037 = this._f037;
      dest._f038 = this._f038;
      dest._f039 = this._f039;
      dest._f040 = this._f040;
      dest._f041 = this._f041;
      dest._f042 = this._f042;
      dest._f043 = this._f043;
      dest._f044 = this._f044;
      dest._f045 = this._f045;
      dest._f046 = this._f046;
      dest._f047 = this._f047;
      dest._f048 = this._f048;
      dest._f049 = this._f049;
      dest._f050 = this._f050;
      dest._f051 = this._f051;
      dest._f052 = this._f052;
      dest._f053 = this._f053;
      dest._f054 = this._f054;
      dest._f055 = this._f055;
      dest._f056 = this._f056;
      dest._f057 = this._f057;
      dest._f058 = this._f058;
      dest._f059 = this._f059;
      dest._f060 = this._f060;
      dest._f061 = this._f061;
      dest._f062 = this._f062;
      dest._f063 = this._f063;
      dest._f064 = this._f064;
      dest._f065 = this._f065;
      dest._f066 = this._f066;
      dest._f067 = this._f067;
      dest._f068 = this._f068;
      dest._f069 = this._f069;
      dest._f070 = this._f070;
      dest._f071 = this._f071;
      dest._f072 = this._f072;
      dest._f073 = this._f073;
      dest._f074 = this._f074;
      dest._f075 = this._f075;
      dest._f076 = this._f076;
      dest._f077 = this._f077;
      dest._f078 = this._f078;
      dest._f079 = this._f079;
      dest._f080 = this._f080;
      dest._f081 = this._f081;
      dest._f082 = this._f082;
      dest._f083 = this._f083;
      dest._f084 = this._f084;
      dest._f085 = this._f085;
      dest._f086 = this._f086;
      dest._f087 = this._f087;
      dest._f088 = this._f088;
      dest._f089 = this._f089;
      dest._f090 = this._f090;
      dest._f091 = this._f091;
      dest._f092 = this._f092;
      dest._f093 = this._f093;
      dest._f094 = this._f094;
      dest._f095 = this._f095;
      dest._f096 = this._f096;
      dest._f097 = this._f097;
      dest._f098 = this._f098;
      dest._f099 = this._f099;
      dest._f100 = this._f100;
      dest._f101 = this._f101;
      dest._f102 = this._f102;
      dest._f103 = this._f103;
      dest._f104 = this._f104;
      dest._f105 = this._f105;
      dest._f106 = this._f106;
      dest._f107 = this._f107;
      dest._f108 = this._f108;
      dest._f109 = this._f109;
      dest._f110 = this._f110;
      dest._f111 = this._f111;
      dest._f112 = this._f112;
      dest._f113 = this._f113;
      dest._f114 = this._f114;
      dest._f115 = this._f115;
      dest._f116 = this._f116;
      dest._f117 = this._f117;
      dest._f118 = this._f118;
      dest._f119 = this._f119;
      dest._f120 = this._f120;
      // The date fields are copied raw, including any value outside the PocoBase date range that
      // came from a reader.
      dest._f121 = this._f121;
      dest._f122 = this._f122;
      dest._f123 = this._f123;
      dest._f124 = this._f124;
      dest._f125 = this._f125;
      dest._f126 = this._f126;
      dest._f127 = this._f127;
      dest._f128 = this._f128;
      dest._f129 = this._f129;
      dest._f130 = this._f130;
      dest._f131 = this._f131;
      dest._f132 = this._f132;
      dest._f133 = this._f133;
      dest._f134 = this._f134;
      dest._f135 = this._f135;
      dest._f136 = this._f136;
      dest._f137 = this._f137;
      dest._f138 = this._f138;
      dest._f139 = this._f139;
      dest._f140 = this._f140;
      dest._f141 = this._f141;
      dest._f142 = this._f142;
      dest._f143 = this._f143;
      dest._f144 = this._f144;
      dest._f145 = this._f145;
      dest._f146 = this._f146;
      dest._f147 = this._f147;
      dest._f148 = this._f148;
      dest._f149 = this._f149;
      dest._f150 = this._f150;
      dest._f151 = this._f151;
      dest._f152 = this._f152;
      dest._f153 = this._f153;
      dest._f154 = this._f154;
      dest._f155 = this._f155;
      dest._f156 = this._f156;
      dest._f157 = this._f157;
      dest._f158 = this._f158;
      dest._f159 = this._f159;
      dest._f160 = this._f160;
      dest._f161 = this._f161;
      dest._f162 = this._f162;
      dest._f163 = this._f163;
      dest._f164 = this._f164;
      dest._f165 = this._f165;
      dest._f166 = this._f166;
      dest._f167 = this._f167;
      dest._f168 = this._f168;
      dest._f169 = this._f169;
      dest._f170 = this._f170;
      dest._f171 = this._f171;
      dest._f172 = this._f172;
      dest._f173 = this._f173;
      dest._f174 = this._f174;
      dest._f175 = this._f175;
      dest._f176 = this._f176;
      dest._f177 = this._f177;
      dest._f178 = this._f178;
      dest._f179 = this._f179;
      dest._f180 = this._f180;
      dest._f181 = this._f181;
      dest._f182 = this._f182;
      dest._f183 = this._f183;
      dest._f261 = this._f261;
      dest._f262 = this._f262;
      // Copies the array reference, not its bytes, so source and destination share one timestamp
      // array until either gets a new one through its setter.
      dest._sSMA_TimeStamp = this._sSMA_TimeStamp;
    }
    
    
    /// <summary>
    /// Column ordinals, shared by all instances because they are static. InitFieldIdxDict fills
    /// them from the first reader, and InternalLoadDataFromReader reads them for every row after
    /// that.
    /// </summary>
    public static int IdxID { get; private set; }
    public static int IdxF001 { get; private set; }
    public static int IdxF002 { get; private set; }
    public static int IdxF003 { get; private set; }
    public static int IdxF004 { get; private set; }
    public static int IdxF005 { get; private set; }
    public static int IdxF006 { get; private set; }
    public static int IdxF007 { get; private set; }
    public static int IdxF008 { get; private set; }
    public static int IdxF009 { get; private set; }
    public static int IdxF010 { get; private set; }
    public static int IdxF011 { get; private set; }
    public static int IdxF012 { get; private set; }
    public static int IdxF013 { get; private set; }
    public static int IdxF014 { get; private set; }
    public static int IdxF015 { get; private set; }
    public static int IdxF016 { get; private set; }
    public static int IdxF017 { get; private set; }
    public static int IdxF018 { get; private set; }
    public static int IdxF019 { get; private set; }
    public static int IdxF020 { get; private set; }
    public static int IdxF021 { get; private set; }
    public static int IdxF022 { get; private set; }
    public static int IdxF023 { get; private set; }
    public static int IdxF024 { get; private set; }
    public static int IdxF025 { get; private set; }
    public static int IdxF026 { get; private set; }
    public static int IdxF027 { get; private set; }
    public static int IdxF028 { get; private set; }
    public static int IdxF029 { get; private set; }
    public static int IdxF030 { get; private set; }
    public static int IdxF031 { get; private set; }
    public static int IdxF032 { get; private set; }
    public static int IdxF033 { get; private set; }
    public static int IdxF034 { get; private set; }
    public static int IdxF035 { get; private set; }
    public static int IdxF036 { get; private set; }
    public static int IdxF037 { get; private set; }
    public static int IdxF038 { get; private set; }
    public static int IdxF039 { get; private set; }
    public static int IdxF040 { get; private set; }
    public static int IdxF041 { get; private set; }
    public static int IdxF042 { get; private set; }
    public static int IdxF043 { get; private set; }
    public static int IdxF044 { get; private set; }
    public static int IdxF045 { get; private set; }
    public static int IdxF046 { get; private set; }
    public static int IdxF047 { get; private set; }
    public static int IdxF048 { get; private set; }
    public static int IdxF049 { get; private set; }
    public static int IdxF050 { get; private set; }
    public static int IdxF051 { get; private set; }
    public static int IdxF052 { get; private set; }
    public static int IdxF053 { get; private set; }
    public static int IdxF054 { get; private set; }
    public static int IdxF055 { get; private set; }
    public static int IdxF056 { get; private set; }
    public static int IdxF057 { get; private set; }
    public static int IdxF058 { get; private set; }
    public static int IdxF059 { get; private set; }
    public static int IdxF060 { get; private set; }
    public static int IdxF061 { get; private set; }
    public static int IdxF062 { get; private set; }
    public static int IdxF063 { get; private set; }
    public static int IdxF064 { get; private set; }
    public static int IdxF065 { get; private set; }
    public static int IdxF066 { get; private set; }
    public static int IdxF067 { get; private set; }
    public static int IdxF068 { get; private set; }
    public static int IdxF069 { get; private set; }
    public static int IdxF070 { get; private set; }
    public static int IdxF071 { get; private set; }
    public static int IdxF072 { get; private set; }
    public static int IdxF073 { get; private set; }
    public static int IdxF074 { get; private set; }
    public static int IdxF075 { get; private set; }
    public static int IdxF076 { get; private set; }
    public static int IdxF077 { get; private set; }
    public static int IdxF078 { get; private set; }
    public static int IdxF079 { get; private set; }
    public static int IdxF080 { get; private set; }
    public static int IdxF081 { get; private set; }
    public static int IdxF082 { get; private set; }
    public static int IdxF083 { get; private set; }
    public static int IdxF084 { get; private set; }
    public static int IdxF085 { get; private set; }
    public static int IdxF086 { get; private set; }
    public static int IdxF087 { get; private set; }
    public static int IdxF088 { get; private set; }
    public static int IdxF089 { get; private set; }
    public static int IdxF090 { get; private set; }
    public static int IdxF091 { get; private set; }
    public static int IdxF092 { get; private set; }
    public static int IdxF093 { get; private set; }
    public static int IdxF094 { get; private set; }
    public static int IdxF095 { get; private set; }
    public static int IdxF096 { get; private set; }
    public static int IdxF097 { get; private set; }
    public static int IdxF098 { get; private set; }
    public static int IdxF099 { get; private set; }
    public static int IdxF100 { get; private set; }
    public static int IdxF101 { get; private set; }
    public static int IdxF102 { get; private set; }
    public static int IdxF103 { get; private set; }
    public static int IdxF104 { get; private set; }
    public static int IdxF105 { get; private set; }
    public static int IdxF106 { get; private set; }
    public static int IdxF107 { get; private set; }
    public static int IdxF108 { get; private set; }
    public static int IdxF109 { get; private set; }
    public static int IdxF110 { get; private set; }
    public static int IdxF111 { get; private set; }
    public static int IdxF112 { get; private set; }
    public static int IdxF113 { get; private set; }
    public static int IdxF114 { get; private set; }
    public static int IdxF115 { get; private set; }
    public static int IdxF116 { get; private set; }
    public static int IdxF117 { get; private set; }
    public static int IdxF118 { get; private set; }
    public static int IdxF119 { get; private set; }
    public static int IdxF120 { get; private set; }
    public static int IdxF121 { get; private set; }
    public static int IdxF122 { get; private set; }
    public static int IdxF123 { get; private set; }
    public static int IdxF124 { get; private set; }
    public static int IdxF125 { get; private set; }
    public static int IdxF126 { get; private set; }
    public static int IdxF127 { get; private set; }
    public static int IdxF128 { get; private set; }
    public static int IdxF129 { get; private set; }
    public static int IdxF130 { get; private set; }
    public static int IdxF131 { get; private set; }
    public static int IdxF132 { get; private set; }
    public static int IdxF133 { get; private set; }
    public static int IdxF134 { get; private set; }
    public static int IdxF135 { get; private set; }
    public static int IdxF136 { get; private set; }
    public static int IdxF137 { get; private set; }
    public static int IdxF138 { get; private set; }
    public static int IdxF139 { get; private set; }
    public static int IdxF140 { get; private set; }
    public static int IdxF141 { get; private set; }
    public static int IdxF142 { get; private set; }
    public static int IdxF143 { get; private set; }
    public static int IdxF144 { get; private set; }
    public static int IdxF145 { get; private set; }
    public static int IdxF146 { get; private set; }
    public static int IdxF147 { get; private set; }
    public static int IdxF148 { get; private set; }
    public static int IdxF149 { get; private set; }
    public static int IdxF150 { get; private set; }
    public static int IdxF151 { get; private set; }
    public static int IdxF152 { get; private set; }
    public static int IdxF153 { get; private set; }
    public static int IdxF154 { get; private set; }
    public static int IdxF155 { get; private set; }
    public static int IdxF156 { get; private set; }
    public static int IdxF157 { get; private set; }
    public static int IdxF158 { get; private set; }
    public static int IdxF159 { get; private set; }
    public static int IdxF160 { get; private set; }
    public static int IdxF161 { get; private set; }
    public static int IdxF162 { get; private set; }
    public static int IdxF163 { get; private set; }
    public static int IdxF164 { get; private set; }
    public static int IdxF165 { get; private set; }
    public static int IdxF166 { get; private set; }
    public static int IdxF167 { get; private set; }
    public static int IdxF168 { get; private set; }
    public static int IdxF169 { get; private set; }
    public static int IdxF170 { get; private set; }
    public static int IdxF171 { get; private set; }
    public static int IdxF172 { get; private set; }
    public static int IdxF173 { get; private set; }
    public static int IdxF174 { get; private set; }
    public static int IdxF175 { get; private set; }
    public static int IdxF176 { get; private set; }
    public static int IdxF177 { get; private set; }
    public static int IdxF178 { get; private set; }
    public static int IdxF179 { get; private set; }
    public static int IdxF180 { get; private set; }
    public static int IdxF181 { get; private set; }
    public static int IdxF182 { get; private set; }
    public static int IdxF183 { get; private set; }
    public static int IdxF261 { get; private set; }
    public static int IdxF262 { get; private set; }
    /// <summary>
    /// Ordinal of the row-version column, the last one InitFieldIdxDict looks up.
    /// </summary>
    public static int IdxSSMA_TimeStamp { get; private set; }

    /// <summary>
    /// Static map from column name to ordinal. Null means not built yet: InitFieldIdxDict builds it
    /// when it is null, and the cleanup registered there sets it back to null.
    /// </summary>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    /// <summary>
    /// Gives the base class the shared static map. The result is null until InitFieldIdxDict has
    /// run.
    /// </summary>
    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    /// <summary>
    /// Builds the name-to-ordinal map once from the first reader. Later calls return at once, so
    /// every later reader must return the columns in the same positions. Otherwise the cached
    /// ordinals would point at the wrong columns.
    /// </summary>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      // The early return comes before the null check, so once the map exists a null reader is
      // accepted without error.
      if (CFieldIdxDict != null)
      {
        return;
      }
      // Reached only when the map still has to be built, because a reader is needed for
      // GetOrdinal.
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }
      // Registers a cleanup that sets CFieldIdxDict back to null, so the next load rebuilds it.
      // The Idx properties are not cleared by it, but the rebuild overwrites them.
      CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
      // A new dictionary for each build. Dictionary.Add would throw on a duplicate key, but each
      // CField constant here is a distinct name.
      CFieldIdxDict = new Dictionary<string, int>();
      // GetOrdinal throws when the reader has no column with this name. A result set without the
      // key column fails here, before any other ordinal is read.
      IdxID = reader.GetOrdinal(CFieldID);
      // Each ordinal is stored twice: in its static Idx property for direct use when loading, and
      // in the dictionary for lookup by name.
      CFieldIdxDict.Add(CFieldID, IdxID);
      IdxF001 = reader.GetOrdinal(CFieldF001);
      CFieldIdxDict.Add(CFieldF001, IdxF001);
      IdxF002 = reader.GetOrdinal(CFieldF002);
      CFieldIdxDict.Add(CFieldF002, IdxF002);
      IdxF003 = reader.GetOrdinal(CFieldF003);
      CFieldIdxDict.Add(CFieldF003, IdxF003);
      IdxF004 = reader.GetOrdinal(CFieldF004);
      CFieldIdxDict.Add(CFieldF004, IdxF004);
      IdxF005 = reader.GetOrdinal(CFieldF005);
      CFieldIdxDict.Add(CFieldF005, IdxF005);
      IdxF006 = reader.GetOrdinal(CFieldF006);
      CFieldIdxDict.Add(CFieldF006, IdxF006);
      IdxF007 = reader.GetOrdinal(CFieldF007);
      CFieldIdxDict.Add(CFieldF007, IdxF007);
      IdxF008 = reader.GetOrdinal(CFieldF008);
      CFieldIdxDict.Add(CFieldF008, IdxF008);
      IdxF009 = reader.GetOrdinal(CFieldF009);
      CFieldIdxDict.Add(CFieldF009, IdxF009);
      IdxF010 = reader.GetOrdinal(CFieldF010);
      CFieldIdxDict.Add(CFieldF010, IdxF010);
      IdxF011 = reader.GetOrdinal(CFieldF011);
      CFieldIdxDict.Add(CFieldF011, IdxF011);
      IdxF012 = reader.GetOrdinal(CFieldF012);
      CFieldIdxDict.Add(CFieldF012, IdxF012);
      IdxF013 = reader.GetOrdinal(CFieldF013);
      CFieldIdxDict.Add(CFieldF013, IdxF013);
      IdxF014 = reader.GetOrdinal(CFieldF014);
      CFieldIdxDict.Add(CFieldF014, IdxF014);
      IdxF015 = reader.GetOrdinal(CFieldF015);
      CFieldIdxDict.Add(CFieldF015, IdxF015);
      IdxF016 = reader.GetOrdinal(CFieldF016);
      CFieldIdxDict.Add(CFieldF016, IdxF016);
      IdxF017 = reader.GetOrdinal(CFieldF017);
      CFieldIdxDict.Add(CFieldF017, IdxF017);
      IdxF018 = reader.GetOrdinal(CFieldF018);
      CFieldIdxDict.Add(CFieldF018, IdxF018);
      IdxF019 = reader.GetOrdinal(CFieldF019);
      CFieldIdxDict.Add(CFieldF019, IdxF019);
      IdxF020 = reader.GetOrdinal(CFieldF020);
      CFieldIdxDict.Add(CFieldF020, IdxF020);
      IdxF021 = reader.GetOrdinal(CFieldF021);
      CFieldIdxDict.Add(CFieldF021, IdxF021);
      IdxF022 = reader.GetOrdinal(CFieldF022);
      CFieldIdxDict.Add(CFieldF022, IdxF022);
      IdxF023 = reader.GetOrdinal(CFieldF023);
      CFieldIdxDict.Add(CFieldF023, IdxF023);
      IdxF024 = reader.GetOrdinal(CFieldF024);
      CFieldIdxDict.Add(CFieldF024, IdxF024);
      IdxF025 = reader.GetOrdinal(CFieldF025);
      CFieldIdxDict.Add(CFieldF025, IdxF025);
      IdxF026 = reader.GetOrdinal(CFieldF026);
      CFieldIdxDict.Add(CFieldF026, IdxF026);
      IdxF027 = reader.GetOrdinal(CFieldF027);
      CFieldIdxDict.Add(CFieldF027, IdxF027);
      IdxF028 = reader.GetOrdinal(CFieldF028);
      CFieldIdxDict.Add(CFieldF028, IdxF028);
      IdxF029 = reader.GetOrdinal(CFieldF029);
      CFieldIdxDict.Add(CFieldF029, IdxF029);
      IdxF030 = reader.GetOrdinal(CFieldF030);
      CFieldIdxDict.Add(CFieldF030, IdxF030);
      IdxF031 = reader.GetOrdinal(CFieldF031);
      CFieldIdxDict.Add(CFieldF031, IdxF031);
      IdxF032 = reader.GetOrdinal(CFieldF032);
      CFieldIdxDict.Add(CFieldF032, IdxF032);
      IdxF033 = reader.GetOrdinal(CFieldF033);
      CFieldIdxDict.Add(CFieldF033, IdxF033);
      IdxF034 = reader.GetOrdinal(CFieldF034);
      CFieldIdxDict.Add(CFieldF034, IdxF034);
      IdxF035 = reader.GetOrdinal(CFieldF035);
      CFieldIdxDict.Add(CFieldF035, IdxF035);
      IdxF036 = reader.GetOrdinal(CFieldF036);
      CFieldIdxDict.Add(CFieldF036, IdxF036);
      IdxF037 = reader.GetOrdinal(CFieldF037);
      CFieldIdxDict.Add(CFieldF037, IdxF037);
      IdxF038 = reader.GetOrdinal(CFieldF038);
      CFieldIdxDict.Add(CFieldF038, IdxF038);
      IdxF039 = reader.GetOrdinal(CFieldF039);
      CFieldIdxDict.Add(CFieldF039, IdxF039);
      IdxF040 = reader.GetOrdinal(CFieldF040);
      CFieldIdxDict.Add(CFieldF040, IdxF040);
      IdxF041 = reader.GetOrdinal(CFieldF041);
      CFieldIdxDict.Add(CFieldF041, IdxF041);
      IdxF042 = reader.GetOrdinal(CFieldF042);
      CFieldIdxDict.Add(CFieldF042, IdxF042);
      IdxF043 = reader.GetOrdinal(CFieldF043);
      CFieldIdxDict.Add(CFieldF043, IdxF043);
      IdxF044 = reader.GetOrdinal(CFieldF044);
      CFieldIdxDict.Add(CFieldF044, IdxF044);
      IdxF045 = reader.GetOrdinal(CFieldF045);
      CFieldIdxDict.Add(CFieldF045, IdxF045);
      IdxF046 = reader.GetOrdinal(CFieldF046);
      CFieldIdxDict.Add(CFieldF046, IdxF046);
      IdxF047 = reader.GetOrdinal(CFieldF047);
      CFieldIdxDict.Add(CFieldF047, IdxF047);
      IdxF048 = reader.GetOrdinal(CFieldF048);
      CFieldIdxDict.Add(CFieldF048, IdxF048);
      IdxF049 = reader.GetOrdinal(CFieldF049);
      CFieldIdxDict.Add(CFieldF049, IdxF049);
      IdxF050 = reader.GetOrdinal(CFieldF050);
      CFieldIdxDict.Add(CFieldF050, IdxF050);
      IdxF051 = reader.GetOrdinal(CFieldF051);
      CFieldIdxDict.Add(CFieldF051, IdxF051);
      IdxF052 = reader.GetOrdinal(CFieldF052);
      CFieldIdxDict.Add(CFieldF052, IdxF052);
      IdxF053 = reader.GetOrdinal(CFieldF053);
      CFieldIdxDict.Add(CFieldF053, IdxF053);
      IdxF054 = reader.GetOrdinal(CFieldF054);
      CFieldIdxDict.Add(CFieldF054, IdxF054);
      IdxF055 = reader.GetOrdinal(CFieldF055);
      CFieldIdxDict.Add(CFieldF055, IdxF055);
      IdxF056 = reader.GetOrdinal(CFieldF056);
      CFieldIdxDict.Add(CFieldF056, IdxF056);
      IdxF057 = reader.GetOrdinal(CFieldF057);
      CFieldIdxDict.Add(CFieldF057, IdxF057);
      IdxF058 = reader.GetOrdinal(CFieldF058);
      CFieldIdxDict.Add(CFieldF058, IdxF058);
      IdxF059 = reader.GetOrdinal(CFieldF059);
      CFieldIdxDict.Add(CFieldF059, IdxF059);
      IdxF060 = reader.GetOrdinal(CFieldF060);
      CFieldIdxDict.Add(CFieldF060, IdxF060);
      IdxF061 = reader.GetOrdinal(CFieldF061);
      CFieldIdxDict.Add(CFieldF061, IdxF061);
      IdxF062 = reader.GetOrdinal(CFieldF062);
      CFieldIdxDict.Add(CFieldF062, IdxF062);
      IdxF063 = reader.GetOrdinal(CFieldF063);
      CFieldIdxDict.Add(CFieldF063, IdxF063);
      IdxF064 = reader.GetOrdinal(CFieldF064);
      CFieldIdxDict.Add(CFieldF064, IdxF064);
      IdxF065 = reader.GetOrdinal(CFieldF065);
      CFieldIdxDict.Add(CFieldF065, IdxF065);
      IdxF066 = reader.GetOrdinal(CFieldF066);
      CFieldIdxDict.Add(CFieldF066, IdxF066);
      IdxF067 = reader.GetOrdinal(CFieldF067);
      CFieldIdxDict.Add(CFieldF067, IdxF067);
      IdxF068 = reader.GetOrdinal(CFieldF068);
      CFieldIdxDict.Add(CFieldF068, IdxF068);
      IdxF069 = reader.GetOrdinal(CFieldF069);
      CFieldIdxDict.Add(CFieldF069, IdxF069);
      IdxF070 = reader.GetOrdinal(CFieldF070);
      CFieldIdxDict.Add(CFieldF070, IdxF070);
      IdxF071 = reader.GetOrdinal(CFieldF071);
      CFieldIdxDict.Add(CFieldF071, IdxF071);
      IdxF072 = reader.GetOrdinal(CFieldF072);
      CFieldIdxDict.Add(CFieldF072, IdxF072);
      IdxF073 = reader.GetOrdinal(CFieldF073);
      CFieldIdxDict.Add(CFieldF073, IdxF073);
      IdxF074 = reader.GetOrdinal(CFieldF074);
      CFieldIdxDict.Add(CFieldF074, IdxF074);
      IdxF075 = reader.GetOrdinal(CFieldF075);
      CFieldIdxDict.Add(CFieldF075, IdxF075);
      IdxF076 = reader.GetOrdinal(CFieldF076);
      CFieldIdxDict.Add(CFieldF076, IdxF076);
      IdxF077 = reader.GetOrdinal(CFieldF077);
      CFieldIdxDict.Add(CFieldF077, IdxF077);
      IdxF078 = reader.GetOrdinal(CFieldF078);
      CFieldIdxDict.Add(CFieldF078, IdxF078);
      IdxF079 = reader.GetOrdinal(CFieldF079);
      CFieldIdxDict.Add(CFieldF079, IdxF079);
      IdxF080 = reader.GetOrdinal(CFieldF080);
      CFieldIdxDict.Add(CFieldF080, IdxF080);
      IdxF081 = reader.GetOrdinal(CFieldF081);
      CFieldIdxDict.Add(CFieldF081, IdxF081);
      IdxF082 = reader.GetOrdinal(CFieldF082);
      CFieldIdxDict.Add(CFieldF082, IdxF082);
      IdxF083 = reader.GetOrdinal(CFieldF083);
      CFieldIdxDict.Add(CFieldF083, IdxF083);
      IdxF084 = reader.GetOrdinal(CFieldF084);
      CFieldIdxDict.Add(CFieldF084, IdxF084);
      IdxF085 = reader.GetOrdinal(CFieldF085);
      CFieldIdxDict.Add(CFieldF085, IdxF085);
      IdxF086 = reader.GetOrdinal(CFieldF086);
      CFieldIdxDict.Add(CFieldF086, IdxF086);
      IdxF087 = reader.GetOrdinal(CFieldF087);
      CFieldIdxDict.Add(CFieldF087, IdxF087);
      IdxF088 = reader.GetOrdinal(CFieldF088);
      CFieldIdxDict.Add(CFieldF088, IdxF088);
      IdxF089 = reader.GetOrdinal(CFieldF089);
      CFieldIdxDict.Add(CFieldF089, IdxF089);
      IdxF090 = reader.GetOrdinal(CFieldF090);
      CFieldIdxDict.Add(CFieldF090, IdxF090);
      IdxF091 = reader.GetOrdinal(CFieldF091);
      CFieldIdxDict.Add(CFieldF091, IdxF091);
      IdxF092 = reader.GetOrdinal(CFieldF092);
      CFieldIdxDict.Add(CFieldF092, IdxF092);
      IdxF093 = reader.GetOrdinal(CFieldF093);
      CFieldIdxDict.Add(CFieldF093, IdxF093);
      IdxF094 = reader.GetOrdinal(CFieldF094);
      CFieldIdxDict.Add(CFieldF094, IdxF094);
      IdxF095 = reader.GetOrdinal(CFieldF095);
      CFieldIdxDict.Add(CFieldF095, IdxF095);
      IdxF096 = reader.GetOrdinal(CFieldF096);
      CFieldIdxDict.Add(CFieldF096, IdxF096);
      IdxF097 = reader.GetOrdinal(CFieldF097);
      CFieldIdxDict.Add(CFieldF097, IdxF097);
      IdxF098 = reader.GetOrdinal(CFieldF098);
      CFieldIdxDict.Add(CFieldF098, IdxF098);
      IdxF099 = reader.GetOrdinal(CFieldF099);
      CFieldIdxDict.Add(CFieldF099, IdxF099);
      IdxF100 = reader.GetOrdinal(CFieldF100);
      CFieldIdxDict.Add(CFieldF100, IdxF100);
      IdxF101 = reader.GetOrdinal(CFieldF101);
      CFieldIdxDict.Add(CFieldF101, IdxF101);
      IdxF102 = reader.GetOrdinal(CFieldF102);
      CFieldIdxDict.Add(CFieldF102, IdxF102);
      IdxF103 = reader.GetOrdinal(CFieldF103);
      CFieldIdxDict.Add(CFieldF103, IdxF103);
      IdxF104 = reader.GetOrdinal(CFieldF104);
      CFieldIdxDict.Add(CFieldF104, IdxF104);
      IdxF105 = reader.GetOrdinal(CFieldF105);
      CFieldIdxDict.Add(CFieldF105, IdxF105);
      IdxF106 = reader.GetOrdinal(CFieldF106);
      CFieldIdxDict.Add(CFieldF106, IdxF106);
      IdxF107 = reader.GetOrdinal(CFieldF107);
      CFieldIdxDict.Add(CFieldF107, IdxF107);
      IdxF108 = reader.GetOrdinal(CFieldF108);
      CFieldIdxDict.Add(CFieldF108, IdxF108);
      IdxF109 = reader.GetOrdinal(CFieldF109);
      CFieldIdxDict.Add(CFieldF109, IdxF109);
      IdxF110 = reader.GetOrdinal(CFieldF110);
      CFieldIdxDict.Add(CFieldF110, IdxF110);
      IdxF111 = reader.GetOrdinal(CFieldF111);
      CFieldIdxDict.Add(CFieldF111, IdxF111);
      IdxF112 = reader.GetOrdinal(CFieldF112);
      CFieldIdxDict.Add(CFieldF112, IdxF112);
      IdxF113 = reader.GetOrdinal(CFieldF113);
      CFieldIdxDict.Add(CFieldF113, IdxF113);
      IdxF114 = reader.GetOrdinal(CFieldF114);
      CFieldIdxDict.Add(CFieldF114, IdxF114);
      IdxF115 = reader.GetOrdinal(CFieldF115);
      CFieldIdxDict.Add(CFieldF115, IdxF115);
      IdxF116 = reader.GetOrdinal(CFieldF116);
      CFieldIdxDict.Add(CFieldF116, IdxF116);
      IdxF117 = reader.GetOrdinal(CFieldF117);
      CFieldIdxDict.Add(CFieldF117, IdxF117);
      IdxF118 = reader.GetOrdinal(CFieldF118);
      CFieldIdxDict.Add(CFieldF118, IdxF118);
      IdxF119 = reader.GetOrdinal(CFieldF119);
      CFieldIdxDict.Add(CFieldF119, IdxF119);
      IdxF120 = reader.GetOrdinal(CFieldF120);
      CFieldIdxDict.Add(CFieldF120, IdxF120);
      IdxF121 = reader.GetOrdinal(CFieldF121);
      CFieldIdxDict.Add(CFieldF121, IdxF121);
      IdxF122 = reader.GetOrdinal(CFieldF122);
      CFieldIdxDict.Add(CFieldF122, IdxF122);
      IdxF123 = reader.GetOrdinal(CFieldF123);
      CFieldIdxDict.Add(CFieldF123, IdxF123);
      IdxF124 = reader.GetOrdinal(CFieldF124);
      CFieldIdxDict.Add(CFieldF124, IdxF124);
      IdxF125 = reader.GetOrdinal(CFieldF125);
      CFieldIdxDict.Add(CFieldF125, IdxF125);
      IdxF126 = reader.GetOrdinal(CFieldF126);
      CFieldIdxDict.Add(CFieldF126, IdxF126);
      IdxF127 = reader.GetOrdinal(CFieldF127);
      CFieldIdxDict.Add(CFieldF127, IdxF127);
      IdxF128 = reader.GetOrdinal(CFieldF128);
      CFieldIdxDict.Add(CFieldF128, IdxF128);
      IdxF129 = reader.GetOrdinal(CFieldF129);
      CFieldIdxDict.Add(CFieldF129, IdxF129);
      IdxF130 = reader.GetOrdinal(CFieldF130);
      CFieldIdxDict.Add(CFieldF130, IdxF130);
      IdxF131 = reader.GetOrdinal(CFieldF131);
      CFieldIdxDict.Add(CFieldF131, IdxF131);
      IdxF132 = reader.GetOrdinal(CFieldF132);
      CFieldIdxDict.Add(CFieldF132, IdxF132);
      IdxF133 = reader.GetOrdinal(CFieldF133);
      CFieldIdxDict.Add(CFieldF133, IdxF133);
      IdxF134 = reader.GetOrdinal(CFieldF134);
      CFieldIdxDict.Add(CFieldF134, IdxF134);
      IdxF135 = reader.GetOrdinal(CFieldF135);
      CFieldIdxDict.Add(CFieldF135, IdxF135);
      IdxF136 = reader.GetOrdinal(CFieldF136);
      CFieldIdxDict.Add(CFieldF136, IdxF136);
      IdxF137 = reader.GetOrdinal(CFieldF137);
      CFieldIdxDict.Add(CFieldF137, IdxF137);
      IdxF138 = reader.GetOrdinal(CFieldF138);
      CFieldIdxDict.Add(CFieldF138, IdxF138);
      IdxF139 = reader.GetOrdinal(CFieldF139);
      CFieldIdxDict.Add(CFieldF139, IdxF139);
      IdxF140 = reader.GetOrdinal(CFieldF140);
      CFieldIdxDict.Add(CFieldF140, IdxF140);
      IdxF141 = reader.GetOrdinal(CFieldF141);
      CFieldIdxDict.Add(CFieldF141, IdxF141);
      IdxF142 = reader.GetOrdinal(CFieldF142);
      CFieldIdxDict.Add(CFieldF142, IdxF142);
      IdxF143 = reader.GetOrdinal(CFieldF143);
      CFieldIdxDict.Add(CFieldF143, IdxF143);
      IdxF144 = reader.GetOrdinal(CFieldF144);
      CFieldIdxDict.Add(CFieldF144, IdxF144);
      IdxF145 = reader.GetOrdinal(CFieldF145);
      CFieldIdxDict.Add(CFieldF145, IdxF145);
      IdxF146 = reader.GetOrdinal(CFieldF146);
      CFieldIdxDict.Add(CFieldF146, IdxF146);
      IdxF147 = reader.GetOrdinal(CFieldF147);
      CFieldIdxDict.Add(CFieldF147, IdxF147);
      IdxF148 = reader.GetOrdinal(CFieldF148);
      CFieldIdxDict.Add(CFieldF148, IdxF148);
      IdxF149 = reader.GetOrdinal(CFieldF149);
      CFieldIdxDict.Add(CFieldF149, IdxF149);
      IdxF150 = reader.GetOrdinal(CFieldF150);
      CFieldIdxDict.Add(CFieldF150, IdxF150);
      IdxF151 = reader.GetOrdinal(CFieldF151);
      CFieldIdxDict.Add(CFieldF151, IdxF151);
      IdxF152 = reader.GetOrdinal(CFieldF152);
      CFieldIdxDict.Add(CFieldF152, IdxF152);
      IdxF153 = reader.GetOrdinal(CFieldF153);
      CFieldIdxDict.Add(CFieldF153, IdxF153);
      IdxF154 = reader.GetOrdinal(CFieldF154);
      CFieldIdxDict.Add(CFieldF154, IdxF154);
      IdxF155 = reader.GetOrdinal(CFieldF155);
      CFieldIdxDict.Add(CFieldF155, IdxF155);
      IdxF156 = reader.GetOrdinal(CFieldF156);
      CFieldIdxDict.Add(CFieldF156, IdxF156);
      IdxF157 = reader.GetOrdinal(CFieldF157);
      CFieldIdxDict.Add(CFieldF157, IdxF157);
      IdxF158 = reader.GetOrdinal(CFieldF158);
      CFieldIdxDict.Add(CFieldF158, IdxF158);
      IdxF159 = reader.GetOrdinal(CFieldF159);
      CFieldIdxDict.Add(CFieldF159, IdxF159);
      IdxF160 = reader.GetOrdinal(CFieldF160);
      CFieldIdxDict.Add(CFieldF160, IdxF160);
      IdxF161 = reader.GetOrdinal(CFieldF161);
      CFieldIdxDict.Add(CFieldF161, IdxF161);
      IdxF162 = reader.GetOrdinal(CFieldF162);
      CFieldIdxDict.Add(CFieldF162, IdxF162);
      IdxF163 = reader.GetOrdinal(CFieldF163);
      CFieldIdxDict.Add(CFieldF163, IdxF163);
      IdxF164 = reader.GetOrdinal(CFieldF164);
      CFieldIdxDict.Add(CFieldF164, IdxF164);
      IdxF165 = reader.GetOrdinal(CFieldF165);
      CFieldIdxDict.Add(CFieldF165, IdxF165);
      IdxF166 = reader.GetOrdinal(CFieldF166);
      CFieldIdxDict.Add(CFieldF166, IdxF166);
      IdxF167 = reader.GetOrdinal(CFieldF167);
      CFieldIdxDict.Add(CFieldF167, IdxF167);
      IdxF168 = reader.GetOrdinal(CFieldF168);
      CFieldIdxDict.Add(CFieldF168, IdxF168);
      IdxF169 = reader.GetOrdinal(CFieldF169);
      CFieldIdxDict.Add(CFieldF169, IdxF169);
      IdxF170 = reader.GetOrdinal(CFieldF170);
      CFieldIdxDict.Add(CFieldF170, IdxF170);
      IdxF171 = reader.GetOrdinal(CFieldF171);
      CFieldIdxDict.Add(CFieldF171, IdxF171);
      IdxF172 = reader.GetOrdinal(CFieldF172);
      CFieldIdxDict.Add(CFieldF172, IdxF172);
      IdxF173 = reader.GetOrdinal(CFieldF173);
      CFieldIdxDict.Add(CFieldF173, IdxF173);
      IdxF174 = reader.GetOrdinal(CFieldF174);
      CFieldIdxDict.Add(CFieldF174, IdxF174);
      IdxF175 = reader.GetOrdinal(CFieldF175);
      CFieldIdxDict.Add(CFieldF175, IdxF175);
      IdxF176 = reader.GetOrdinal(CFieldF176);
      CFieldIdxDict.Add(CFieldF176, IdxF176);
      IdxF177 = reader.GetOrdinal(CFieldF177);
      CFieldIdxDict.Add(CFieldF177, IdxF177);
      IdxF178 = reader.GetOrdinal(CFieldF178);
      CFieldIdxDict.Add(CFieldF178, IdxF178);
      IdxF179 = reader.GetOrdinal(CFieldF179);
      CFieldIdxDict.Add(CFieldF179, IdxF179);
      IdxF180 = reader.GetOrdinal(CFieldF180);
      CFieldIdxDict.Add(CFieldF180, IdxF180);
      IdxF181 = reader.GetOrdinal(CFieldF181);
      CFieldIdxDict.Add(CFieldF181, IdxF181);
      IdxF182 = reader.GetOrdinal(CFieldF182);
      CFieldIdxDict.Add(CFieldF182, IdxF182);
      IdxF183 = reader.GetOrdinal(CFieldF183);
      CFieldIdxDict.Add(CFieldF183, IdxF183);
      IdxF261 = reader.GetOrdinal(CFieldF261);
      CFieldIdxDict.Add(CFieldF261, IdxF261);
      IdxF262 = reader.GetOrdinal(CFieldF262);
      CFieldIdxDict.Add(CFieldF262, IdxF262);
      // The row-version column is looked up last. Every column in this class, from ID through
      // SSMA_TimeStamp, must be present in the reader.
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    /// <summary>
    /// Fills the current row into the backing fields. PocoDataReader writes each value by reference
    /// at its cached ordinal. The setters are bypassed, so loading records no edits, raises no
    /// notifications and applies no length checks or date clamps.
    /// </summary>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      // The map is built on first use. Once it exists, the ordinals from that first reader are
      // reused for this one.
      if (CFieldIdxDict == null)
      {
        InitFieldIdxDict(reader);
      }
      // PocoDataReader wraps the reader and is created fresh for each row, and its SetValue
      // overloads take each backing field by reference.
      var dataReader = new PocoDataReader(reader);
      // The key is written straight to _iD, so the lazy ID getter sees a loaded value and does not
      // call GetNextId when IsNew is false.
      dataReader.SetValue(ref _iD, IdxID);
      dataReader.SetValue(ref _f001, IdxF001);
      dataReader.SetValue(ref _f002, IdxF002);
      dataReader.SetValue(ref _f003, IdxF003);
      dataReader.SetValue(ref _f004, IdxF004);
      dataReader.SetValue(ref _f005, IdxF005);
      dataReader.SetValue(ref _f006, IdxF006);
      dataReader.SetValue(ref _f007, IdxF007);
      dataReader.SetValue(ref _f008, IdxF008);
      dataReader.SetValue(ref _f009, IdxF009);
      dataReader.SetValue(ref _f010, IdxF010);
      dataReader.SetValue(ref _f011, IdxF011);
      dataReader.SetValue(ref _f012, IdxF012);
      dataReader.SetValue(ref _f013, IdxF013);
      dataReader.SetValue(ref _f014, IdxF014);
      dataReader.SetValue(ref _f015, IdxF015);
      dataReader.SetValue(ref _f016, IdxF016);
      dataReader.SetValue(ref _f017, IdxF017);
      dataReader.SetValue(ref _f018, IdxF018);
      dataReader.SetValue(ref _f019, IdxF019);
      dataReader.SetValue(ref _f020, IdxF020);
      dataReader.SetValue(ref _f021, IdxF021);
      dataReader.SetValue(ref _f022, IdxF022);
      dataReader.SetValue(ref _f023, IdxF023);
      dataReader.SetValue(ref _f024, IdxF024);
      dataReader.SetValue(ref _f025, IdxF025);
      dataReader.SetValue(ref _f026, IdxF026);
      dataReader.SetValue(ref _f027, IdxF027);
      dataReader.SetValue(ref _f028, IdxF028);
      dataReader.SetValue(ref _f029, IdxF029);
      dataReader.SetValue(ref _f030, IdxF030);
      dataReader.SetValue(ref _f031, IdxF031);
      dataReader.SetValue(ref _f032, IdxF032);
      dataReader.SetValue(ref _f033, IdxF033);
      dataReader.SetValue(ref _f034, IdxF034);
      dataReader.SetValue(ref _f035, IdxF035);
      dataReader.SetValue(ref _f036, IdxF036);
      dataReader.SetValue(ref _f037, IdxF037);
      dataReader.SetValue(ref _f038, IdxF038);
      dataReader.SetValue(ref _f039, IdxF039);
      dataReader.SetValue(ref _f040, IdxF040);
      dataReader.SetValue(ref _f041, IdxF041);
      dataReader.SetValue(ref _f042, IdxF042);
      dataReader.SetValue(ref _f043, IdxF043);
      dataReader.SetValue(ref _f044, IdxF044);
      dataReader.SetValue(ref _f045, IdxF045);
      dataReader.SetValue(ref _f046, IdxF046);
      dataReader.SetValue(ref _f047, IdxF047);
      dataReader.SetValue(ref _f048, IdxF048);
      dataReader.SetValue(ref _f049, IdxF049);
      dataReader.SetValue(ref _f050, IdxF050);
      dataReader.SetValue(ref _f051, IdxF051);
      dataReader.SetValue(ref _f052, IdxF052);
      dataReader.SetValue(ref _f053, IdxF053);
      dataReader.SetValue(ref _f054, IdxF054);
      dataReader.SetValue(ref _f055, IdxF055);
      dataReader.SetValue(ref _f056, IdxF056);
      dataReader.SetValue(ref _f057, IdxF057);
      dataReader.SetValue(ref _f058, IdxF058);
      dataReader.SetValue(ref _f059, IdxF059);
      dataReader.SetValue(ref _f060, IdxF060);
      dataReader.SetValue(ref _f061, IdxF061);
      dataReader.SetValue(ref _f062, IdxF062);
      dataReader.SetValue(ref _f063, IdxF063);
      dataReader.SetValue(ref _f064, IdxF064);
      dataReader.SetValue(ref _f065, IdxF065);
      dataReader.SetValue(ref _f066, IdxF066);
      dataReader.SetValue(ref _f067, IdxF067);
      dataReader.SetValue(ref _f068, IdxF068);
      dataReader.SetValue(ref _f069, IdxF069);
      dataReader.SetValue(ref _f070, IdxF070);
      dataReader.SetValue(ref _f071, IdxF071);
      dataReader.SetValue(ref _f072, IdxF072);
      dataReader.SetValue(ref _f073, IdxF073);
      dataReader.SetValue(ref _f074, IdxF074);
      dataReader.SetValue(ref _f075, IdxF075);
      dataReader.SetValue(ref _f076, IdxF076);
      dataReader.SetValue(ref _f077, IdxF077);
      dataReader.SetValue(ref _f078, IdxF078);
      dataReader.SetValue(ref _f079, IdxF079);
      dataReader.SetValue(ref _f080, IdxF080);
      dataReader.SetValue(ref _f081, IdxF081);
      dataReader.SetValue(ref _f082, IdxF082);
      dataReader.SetValue(ref _f083, IdxF083);
      dataReader.SetValue(ref _f084, IdxF084);
      dataReader.SetValue(ref _f085, IdxF085);
      dataReader.SetValue(ref _f086, IdxF086);
      dataReader.SetValue(ref _f087, IdxF087);
      dataReader.SetValue(ref _f088, IdxF088);
      dataReader.SetValue(ref _f089, IdxF089);
      dataReader.SetValue(ref _f090, IdxF090);
      dataReader.SetValue(ref _f091, IdxF091);
      dataReader.SetValue(ref _f092, IdxF092);
      dataReader.SetValue(ref _f093, IdxF093);
      dataReader.SetValue(ref _f094, IdxF094);
      dataReader.SetValue(ref _f095, IdxF095);
      dataReader.SetValue(ref _f096, IdxF096);
      dataReader.SetValue(ref _f097, IdxF097);
      dataReader.SetValue(ref _f098, IdxF098);
      dataReader.SetValue(ref _f099, IdxF099);
      dataReader.SetValue(ref _f100, IdxF100);
      dataReader.SetValue(ref _f101, IdxF101);
      dataReader.SetValue(ref _f102, IdxF102);
      dataReader.SetValue(ref _f103, IdxF103);
      dataReader.SetValue(ref _f104, IdxF104);
      dataReader.SetValue(ref _f105, IdxF105);
      dataReader.SetValue(ref _f106, IdxF106);
      dataReader.SetValue(ref _f107, IdxF107);
      dataReader.SetValue(ref _f108, IdxF108);
      dataReader.SetValue(ref _f109, IdxF109);
      dataReader.SetValue(ref _f110, IdxF110);
      dataReader.SetValue(ref _f111, IdxF111);
      dataReader.SetValue(ref _f112, IdxF112);
      dataReader.SetValue(ref _f113, IdxF113);
      dataReader.SetValue(ref _f114, IdxF114);
      dataReader.SetValue(ref _f115, IdxF115);
      dataReader.SetValue(ref _f116, IdxF116);
      dataReader.SetValue(ref _f117, IdxF117);
      dataReader.SetValue(ref _f118, IdxF118);
      dataReader.SetValue(ref _f119, IdxF119);
      dataReader.SetValue(ref _f120, IdxF120);
      // The dates are loaded raw: values outside the PocoBase date range stay as read until a
      // setter is next used.
      dataReader.SetValue(ref _f121, IdxF121);
      dataReader.SetValue(ref _f122, IdxF122);
      dataReader.SetValue(ref _f123, IdxF123);
      dataReader.SetValue(ref _f124, IdxF124);
      dataReader.SetValue(ref _f125, IdxF125);
      dataReader.SetValue(ref _f126, IdxF126);
      dataReader.SetValue(ref _f127, IdxF127);
      dataReader.SetValue(ref _f128, IdxF128);
      dataReader.SetValue(ref _f129, IdxF129);
      dataReader.SetValue(ref _f130, IdxF130);
      dataReader.SetValue(ref _f131, IdxF131);
      dataReader.SetValue(ref _f132, IdxF132);
      dataReader.SetValue(ref _f133, IdxF133);
      dataReader.SetValue(ref _f134, IdxF134);
      dataReader.SetValue(ref _f135, IdxF135);
      dataReader.SetValue(ref _f136, IdxF136);
      dataReader.SetValue(ref _f137, IdxF137);
      dataReader.SetValue(ref _f138, IdxF138);
      dataReader.SetValue(ref _f139, IdxF139);
      dataReader.SetValue(ref _f140, IdxF140);
      dataReader.SetValue(ref _f141, IdxF141);
      dataReader.SetValue(ref _f142, IdxF142);
      dataReader.SetValue(ref _f143, IdxF143);
      dataReader.SetValue(ref _f144, IdxF144);
      dataReader.SetValue(ref _f145, IdxF145);
      dataReader.SetValue(ref _f146, IdxF146);
      dataReader.SetValue(ref _f147, IdxF147);
      dataReader.SetValue(ref _f148, IdxF148);
      dataReader.SetValue(ref _f149, IdxF149);
      dataReader.SetValue(ref _f150, IdxF150);
      dataReader.SetValue(ref _f151, IdxF151);
      dataReader.SetValue(ref _f152, IdxF152);
      dataReader.SetValue(ref _f153, IdxF153);
      dataReader.SetValue(ref _f154, IdxF154);
      dataReader.SetValue(ref _f155, IdxF155);
      dataReader.SetValue(ref _f156, IdxF156);
      dataReader.SetValue(ref _f157, IdxF157);
      dataReader.SetValue(ref _f158, IdxF158);
      dataReader.SetValue(ref _f159, IdxF159);
      dataReader.SetValue(ref _f160, IdxF160);
      dataReader.SetValue(ref _f161, IdxF161);
      dataReader.SetValue(ref _f162, IdxF162);
      dataReader.SetValue(ref _f163, IdxF163);
      dataReader.SetValue(ref _f164, IdxF164);
      dataReader.SetValue(ref _f165, IdxF165);
      dataReader.SetValue(ref _f166, IdxF166);
      dataReader.SetValue(ref _f167, IdxF167);
      dataReader.SetValue(ref _f168, IdxF168);
      dataReader.SetValue(ref _f169, IdxF169);
      dataReader.SetValue(ref _f170, IdxF170);
      dataReader.SetValue(ref _f171, IdxF171);
      dataReader.SetValue(ref _f172, IdxF172);
      dataReader.SetValue(ref _f173, IdxF173);
      dataReader.SetValue(ref _f174, IdxF174);
      dataReader.SetValue(ref _f175, IdxF175);
      dataReader.SetValue(ref _f176, IdxF176);
      dataReader.SetValue(ref _f177, IdxF177);
      dataReader.SetValue(ref _f178, IdxF178);
      dataReader.SetValue(ref _f179, IdxF179);
      dataReader.SetValue(ref _f180, IdxF180);
      dataReader.SetValue(ref _f181, IdxF181);
      dataReader.SetValue(ref _f182, IdxF182);
      dataReader.SetValue(ref _f183, IdxF183);
      dataReader.SetValue(ref _f261, IdxF261);
      dataReader.SetValue(ref _f262, IdxF262);
      // The row-version bytes are loaded last. The array comes from PocoDataReader and is stored
      // without a content comparison.
      dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }
    #endregion
    #region Navigation Methods
    /// <summary>
    /// Registers this object with its unit of work's repository for this type. The call quietly
    /// does nothing when either the unit of work or the repository is missing.
    /// </summary>
    public override void AddToRepository()
    {
      // Without a unit of work there is no repository to ask, so the method returns without doing
      // anything.
      if (UnitOfWork != null)
      {
        // GetRepository may return null for this type, which is checked next.
        var rep = GetRepository<Bauspartarife>();
        // A missing repository is skipped silently rather than raising an error.
        if (rep != null)
        {
          rep.Add(this);
        }
      }
    }

    /// <summary>
    /// Override that only calls the base. This class has no navigation properties of its own to
    /// update.
    /// </summary>
    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
    }
    #endregion
  }
}
