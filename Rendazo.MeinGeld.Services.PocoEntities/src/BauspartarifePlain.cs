/*
 * Holds one record of flat properties: an ID, many nullable numeric, date and string fields, and a
 * byte-array timestamp, all exposed through IBauspartarifePlain. Every string property has a pair
 * of SetFxxxSafe methods. The one-argument form forwards to the two-argument form with false, and
 * in this class the two-argument form stores the string as given and returns false. The static
 * Copy method moves every property from one IBauspartarifePlain to another, sending strings
 * through the destination's SetFxxxSafe methods and assigning the other types directly, then calls
 * ResetDependendSets on the destination when that object also implements IPocoBase.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    /// <summary>
    /// Plain state holder with no constructor and no validation, so a new instance starts with the
    /// C# defaults: ID is 0, and every nullable field, every string and SSMA_TimeStamp are null. It
    /// implements IBauspartarifePlain directly rather than deriving from BauspartarifeBase or
    /// PocoBase, so whatever those types add is not part of this class.
    /// </summary>
    public class BauspartarifePlain : IBauspartarifePlain
    {
        /// <summary>
        /// Copy assigns ID straight across, so after a copy both objects carry the same ID value;
        /// nothing in this class checks that an ID is set or distinct.
        /// </summary>
        public virtual int ID { get; set; }
        /// <summary>
        /// No length limit or trimming is applied to string properties here; a null, empty or very
        /// long value is stored exactly as given, whether it is assigned directly or passed through
        /// SetF001Safe.
        /// </summary>
        public virtual string F001 { get; set; }

        /// <summary>
        /// Shorthand that passes false for exceptOnCut, so its result is whatever the two-argument
        /// overload returns, which in this class is false.
        /// </summary>
        public bool SetF001Safe(string newContent)
        {
            return this.SetF001Safe(newContent, false);
        }

        /// <summary>
        /// Stores newContent unchanged and reports false. For example, SetF001Safe("abc", true)
        /// leaves F001 equal to "abc" and returns false, and SetF001Safe(null, false) sets F001 to
        /// null and also returns false. Copy calls this overload on the destination and passes its
        /// own exceptOnCut flag through.
        /// </summary>
        public bool SetF001Safe(string newContent, bool exceptOnCut)
        {
            // Writes through the virtual property rather than a backing field, so a derived class
            // that overrides F001 receives the value in its own setter.
            this.F001 = newContent;
            // The result does not depend on newContent, and Copy discards the returned bool
            // entirely.
            return false;
        }

        public virtual string F002 { get; set; }

        /// <summary>
        /// Same shape as the F001 pair: it forwards with false and returns the inner result
        /// unchanged.
        /// </summary>
        public bool SetF002Safe(string newContent)
        {
            return this.SetF002Safe(newContent, false);
        }

        /// <summary>
        /// The assignment runs even when newContent equals the current F002, so a derived override
        /// of the F002 setter is invoked on every call.
        /// </summary>
        public bool SetF002Safe(string newContent, bool exceptOnCut)
        {
            this.F002 = newContent;
            return false;
        }

        public virtual string F003 { get; set; }

        public bool SetF003Safe(string newContent)
        {
            return this.SetF003Safe(newContent, false);
        }

        public bool SetF003Safe(string newContent, bool exceptOnCut)
        {
            this.F003 = newContent;
            return false;
        }

        public virtual string F004 { get; set; }

        public bool SetF004Safe(string newContent)
        {
            return this.SetF004Safe(newContent, false);
        }

        public bool SetF004Safe(string newContent, bool exceptOnCut)
        {
            this.F004 = newContent;
            return false;
        }

        public virtual string F005 { get; set; }

        public bool SetF005Safe(string newContent)
        {
            return this.SetF005Safe(newContent, false);
        }

        public bool SetF005Safe(string newContent, bool exceptOnCut)
        {
            this.F005 = newContent;
            return false;
        }

        public virtual string F006 { get; set; }

        public bool SetF006Safe(string newContent)
        {
            return this.SetF006Safe(newContent, false);
        }

        public bool SetF006Safe(string newContent, bool exceptOnCut)
        {
            this.F006 = newContent;
            return false;
        }

        public virtual string F007 { get; set; }

        public bool SetF007Safe(string newContent)
        {
            return this.SetF007Safe(newContent, false);
        }

        public bool SetF007Safe(string newContent, bool exceptOnCut)
        {
            this.F007 = newContent;
            return false;
        }

        /// <summary>
        /// First non-string field. Nullable numeric properties have no SetFxxxSafe pair, and Copy
        /// assigns them directly, so a null in the source becomes null in the destination; for this
        /// class, NaN or infinity pass through unchanged as well.
        /// </summary>
        public virtual double? F008 { get; set; }

        public virtual string F009 { get; set; }

        /// <summary>
        /// Like the other forwarders this adds no logic, so changing how a field's setter behaves
        /// means editing only the two-argument overload.
        /// </summary>
        public bool SetF009Safe(string newContent)
        {
            return this.SetF009Safe(newContent, false);
        }

        public bool SetF009Safe(string newContent, bool exceptOnCut)
        {
            this.F009 = newContent;
            return false;
        }

        public virtual string F010 { get; set; }

        public bool SetF010Safe(string newContent)
        {
            return this.SetF010Safe(newContent, false);
        }

        public bool SetF010Safe(string newContent, bool exceptOnCut)
        {
            this.F010 = newContent;
            return false;
        }

        public virtual string F011 { get; set; }

        public bool SetF011Safe(string newContent)
        {
            return this.SetF011Safe(newContent, false);
        }

        public bool SetF011Safe(string newContent, bool exceptOnCut)
        {
            this.F011 = newContent;
            return false;
        }

        /// <summary>
        /// A run of nullable doubles with no helper methods; Copy transfers each one with a plain
        /// assignment, in the same order as they are declared.
        /// </summary>
        public virtual double? F012 { get; set; }

        public virtual double? F013 { get; set; }

        public virtual double? F014 { get; set; }

        public virtual double? F015 { get; set; }

        public virtual double? F016 { get; set; }

        public virtual string F017 { get; set; }

        public bool SetF017Safe(string newContent)
        {
            return this.SetF017Safe(newContent, false);
        }

        public bool SetF017Safe(string newContent, bool exceptOnCut)
        {
            this.F017 = newContent;
            return false;
        }

        public virtual string F018 { get; set; }

        public bool SetF018Safe(string newContent)
        {
            return this.SetF018Safe(newContent, false);
        }

        public bool SetF018Safe(string newContent, bool exceptOnCut)
        {
            this.F018 = newContent;
            return false;
        }

        public virtual double? F019 { get; set; }

        public virtual double? F020 { get; set; }

        public virtual double? F021 { get; set; }

        public virtual string F022 { get; set; }

        public bool SetF022Safe(string newContent)
        {
            return this.SetF022Safe(newContent, false);
        }

        public bool SetF022Safe(string newContent, bool exceptOnCut)
        {
            this.F022 = newContent;
            return false;
        }

        public virtual string F023 { get; set; }

        public bool SetF023Safe(string newContent)
        {
            return this.SetF023Safe(newContent, false);
        }

        public bool SetF023Safe(string newContent, bool exceptOnCut)
        {
            this.F023 = newContent;
            return false;
        }

        public virtual string F024 { get; set; }

        public bool SetF024Safe(string newContent)
        {
            return this.SetF024Safe(newContent, false);
        }

        public bool SetF024Safe(string newContent, bool exceptOnCut)
        {
            this.F024 = newContent;
            return false;
        }

        public virtual double? F025 { get; set; }

        public virtual string F026 { get; set; }

        public bool SetF026Safe(string newContent)
        {
            return this.SetF026Safe(newContent, false);
        }

        /// <summary>
        /// Calling SetF026Safe(x, flag) and assigning F026 = x leave the object in the same state
        /// in this class; the only difference is the returned false.
        /// </summary>
        public bool SetF026Safe(string newContent, bool exceptOnCut)
        {
            this.F026 = newContent;
            return false;
        }

        public virtual double? F027 { get; set; }

        public virtual double? F028 { get; set; }

        public virtual double? F029 { get; set; }

        public virtual string F030 { get; set; }

        public bool SetF030Safe(string newContent)
        {
            return this.SetF030Safe(newContent, false);
        }

        public bool SetF030Safe(string newContent, bool exceptOnCut)
        {
            this.F030 = newContent;
            return false;
        }

        public virtual double? F031 { get; set; }

        public virtual string F032 { get; set; }

        public bool SetF032Safe(string newContent)
        {
            return this.SetF032Safe(newContent, false);
        }

        public bool SetF032Safe(string newContent, bool exceptOnCut)
        {
            this.F032 = newContent;
            return false;
        }

        /// <summary>
        /// Another block of nullable doubles; adding a property to this block also needs a matching
        /// assignment in Copy, because nothing fills in fields automatically.
        /// </summary>
        public virtual double? F033 { get; set; }

        public virtual double? F034 { get; set; }

        public virtual double? F035 { get; set; }

        public virtual double? F036 { get; set; }

        public virtual double? F037 { get; set; }

        public virtual double? F038 { get; set; }

        public virtual double? F039 { get; set; }

        public virtual double? F040 { get; set; }

        public virtual double? F041 { get; set; }

        public virtual double? F042 { get; set; }

        public virtual double? F043 { get; set; }

        public virtual double? F044 { get; set; }

        public virtual double? F045 { get; set; }

        public virtual double? F046 { get; set; }

        public virtual double? F047 { get; set; }

        public virtual string F048 { get; set; }

        /// <summary>
        /// A derived class can change what these setters do for F048 only through the virtual
        /// property, since the two methods themselves are not virtual.
        /// </summary>
        public bool SetF048Safe(string newContent)
        {
            return this.SetF048Safe(newContent, false);
        }

        public bool SetF048Safe(string newContent, bool exceptOnCut)
        {
            this.F048 = newContent;
            return false;
        }

        public virtual double? F049 { get; set; }

        public virtual double? F050 { get; set; }

        public virtual double? F051 { get; set; }

        public virtual string F052 { get; set; }

        public bool SetF052Safe(string newContent)
        {
            return this.SetF052Safe(newContent, false);
        }

        public bool SetF052Safe(string newContent, bool exceptOnCut)
        {
            this.F052 = newContent;
            return false;
        }

        /// <summary>
        /// Nullable doubles again; each is independent of the others, and no property here is
        /// computed from another.
        /// </summary>
        public virtual double? F053 { get; set; }

        public virtual double? F054 { get; set; }

        public virtual double? F055 { get; set; }

        public virtual double? F056 { get; set; }

        public virtual double? F057 { get; set; }

        public virtual double? F058 { get; set; }

        public virtual double? F059 { get; set; }

        public virtual double? F060 { get; set; }

        public virtual double? F061 { get; set; }

        public virtual double? F062 { get; set; }

        public virtual double? F063 { get; set; }

        public virtual double? F064 { get; set; }

        public virtual double? F065 { get; set; }

        public virtual double? F066 { get; set; }

        public virtual double? F067 { get; set; }

        public virtual double? F068 { get; set; }

        public virtual double? F069 { get; set; }

        public virtual string F070 { get; set; }

        public bool SetF070Safe(string newContent)
        {
            return this.SetF070Safe(newContent, false);
        }

        public bool SetF070Safe(string newContent, bool exceptOnCut)
        {
            this.F070 = newContent;
            return false;
        }

        public virtual double? F071 { get; set; }

        public virtual double? F072 { get; set; }

        public virtual double? F073 { get; set; }

        public virtual string F074 { get; set; }

        public bool SetF074Safe(string newContent)
        {
            return this.SetF074Safe(newContent, false);
        }

        public bool SetF074Safe(string newContent, bool exceptOnCut)
        {
            this.F074 = newContent;
            return false;
        }

        /// <summary>
        /// Plain nullable doubles; none of them has a default other than null, so a freshly
        /// constructed object reports null for every one until it is set.
        /// </summary>
        public virtual double? F075 { get; set; }

        public virtual double? F076 { get; set; }

        public virtual double? F077 { get; set; }

        public virtual double? F078 { get; set; }

        public virtual double? F079 { get; set; }

        public virtual double? F080 { get; set; }

        public virtual double? F081 { get; set; }

        public virtual double? F082 { get; set; }

        public virtual double? F083 { get; set; }

        public virtual double? F084 { get; set; }

        public virtual double? F085 { get; set; }

        public virtual double? F086 { get; set; }

        public virtual double? F087 { get; set; }

        public virtual double? F088 { get; set; }

        public virtual double? F089 { get; set; }

        public virtual double? F090 { get; set; }

        public virtual double? F091 { get; set; }

        public virtual double? F092 { get; set; }

        public virtual double? F093 { get; set; }

        public virtual double? F094 { get; set; }

        public virtual string F095 { get; set; }

        public bool SetF095Safe(string newContent)
        {
            return this.SetF095Safe(newContent, false);
        }

        /// <summary>
        /// Stores F095 and reports false; a null argument is stored as null, with no exception.
        /// </summary>
        public bool SetF095Safe(string newContent, bool exceptOnCut)
        {
            this.F095 = newContent;
            return false;
        }

        public virtual double? F096 { get; set; }

        public virtual double? F097 { get; set; }

        public virtual double? F098 { get; set; }

        public virtual double? F099 { get; set; }

        public virtual double? F100 { get; set; }

        public virtual double? F101 { get; set; }

        public virtual double? F102 { get; set; }

        public virtual double? F103 { get; set; }

        public virtual double? F104 { get; set; }

        public virtual double? F105 { get; set; }

        public virtual double? F106 { get; set; }

        public virtual double? F107 { get; set; }

        public virtual double? F108 { get; set; }

        public virtual double? F109 { get; set; }

        public virtual double? F110 { get; set; }

        public virtual double? F111 { get; set; }

        public virtual double? F112 { get; set; }

        public virtual string F113 { get; set; }

        public bool SetF113Safe(string newContent)
        {
            return this.SetF113Safe(newContent, false);
        }

        /// <summary>
        /// F113 and F114 follow the same pattern: each two-argument overload assigns the value
        /// first and then returns false, so the property is already updated when the method
        /// returns.
        /// </summary>
        public bool SetF113Safe(string newContent, bool exceptOnCut)
        {
            this.F113 = newContent;
            return false;
        }

        public virtual string F114 { get; set; }

        public bool SetF114Safe(string newContent)
        {
            return this.SetF114Safe(newContent, false);
        }

        public bool SetF114Safe(string newContent, bool exceptOnCut)
        {
            this.F114 = newContent;
            return false;
        }

        public virtual double? F115 { get; set; }

        public virtual double? F116 { get; set; }

        public virtual string F117 { get; set; }

        public bool SetF117Safe(string newContent)
        {
            return this.SetF117Safe(newContent, false);
        }

        public bool SetF117Safe(string newContent, bool exceptOnCut)
        {
            this.F117 = newContent;
            return false;
        }

        public virtual string F118 { get; set; }

        public bool SetF118Safe(string newContent)
        {
            return this.SetF118Safe(newContent, false);
        }

        public bool SetF118Safe(string newContent, bool exceptOnCut)
        {
            this.F118 = newContent;
            return false;
        }

        public virtual double? F119 { get; set; }

        public virtual double? F120 { get; set; }

        /// <summary>
        /// F121 to F124 are nullable DateTime values with no time-zone handling. Copy assigns the
        /// nullable struct, so for this class the Ticks and Kind values reach the destination
        /// unchanged, and a null stays null.
        /// </summary>
        public virtual DateTime? F121 { get; set; }

        public virtual DateTime? F122 { get; set; }

        public virtual DateTime? F123 { get; set; }

        public virtual DateTime? F124 { get; set; }

        public virtual double? F125 { get; set; }

        public virtual double? F126 { get; set; }

        public virtual double? F127 { get; set; }

        public virtual double? F128 { get; set; }

        public virtual double? F129 { get; set; }

        public virtual double? F130 { get; set; }

        public virtual double? F131 { get; set; }

        public virtual double? F132 { get; set; }

        public virtual double? F133 { get; set; }

        public virtual string F134 { get; set; }

        public bool SetF134Safe(string newContent)
        {
            return this.SetF134Safe(newContent, false);
        }

        /// <summary>
        /// Same assign-then-return-false pattern as the other string setters; Copy calls it with
        /// the flag it was given.
        /// </summary>
        public bool SetF134Safe(string newContent, bool exceptOnCut)
        {
            this.F134 = newContent;
            return false;
        }

        public virtual double? F135 { get; set; }

        public virtual string F136 { get; set; }

        public bool SetF136Safe(string newContent)
        {
            return this.SetF136Safe(newContent, false);
        }

        public bool SetF136Safe(string newContent, bool exceptOnCut)
        {
            this.F136 = newContent;
            return false;
        }

        public virtual string F137 { get; set; }

        public bool SetF137Safe(string newContent)
        {
            return this.SetF137Safe(newContent, false);
        }

        public bool SetF137Safe(string newContent, bool exceptOnCut)
        {
            this.F137 = newContent;
            return false;
        }

        public virtual string F138 { get; set; }

        public bool SetF138Safe(string newContent)
        {
            return this.SetF138Safe(newContent, false);
        }

        public bool SetF138Safe(string newContent, bool exceptOnCut)
        {
            this.F138 = newContent;
            return false;
        }

        public virtual double? F139 { get; set; }

        /// <summary>
        /// F140 and F142 are nullable short, unlike the surrounding nullable doubles. Copy assigns
        /// them between properties of the same type, so no numeric conversion or rounding happens
        /// on the way.
        /// </summary>
        public virtual short? F140 { get; set; }

        public virtual double? F141 { get; set; }

        public virtual short? F142 { get; set; }

        public virtual double? F143 { get; set; }

        public virtual double? F144 { get; set; }

        public virtual double? F145 { get; set; }

        public virtual double? F146 { get; set; }

        public virtual string F147 { get; set; }

        public bool SetF147Safe(string newContent)
        {
            return this.SetF147Safe(newContent, false);
        }

        /// <summary>
        /// F147 uses the same setter pair; the returned false carries no information about
        /// newContent.
        /// </summary>
        public bool SetF147Safe(string newContent, bool exceptOnCut)
        {
            this.F147 = newContent;
            return false;
        }

        public virtual double? F148 { get; set; }

        public virtual string F149 { get; set; }

        public bool SetF149Safe(string newContent)
        {
            return this.SetF149Safe(newContent, false);
        }

        public bool SetF149Safe(string newContent, bool exceptOnCut)
        {
            this.F149 = newContent;
            return false;
        }

        /// <summary>
        /// Long run of nullable doubles ending at F183; all of them are copied by direct
        /// assignment.
        /// </summary>
        public virtual double? F150 { get; set; }

        public virtual double? F151 { get; set; }

        public virtual double? F152 { get; set; }

        public virtual double? F153 { get; set; }

        public virtual double? F154 { get; set; }

        public virtual double? F155 { get; set; }

        public virtual double? F156 { get; set; }

        public virtual double? F157 { get; set; }

        public virtual double? F158 { get; set; }

        public virtual double? F159 { get; set; }

        public virtual double? F160 { get; set; }

        public virtual double? F161 { get; set; }

        public virtual double? F162 { get; set; }

        public virtual double? F163 { get; set; }

        public virtual double? F164 { get; set; }

        public virtual double? F165 { get; set; }

        public virtual double? F166 { get; set; }

        public virtual double? F167 { get; set; }

        public virtual double? F168 { get; set; }

        public virtual double? F169 { get; set; }

        public virtual double? F170 { get; set; }

        public virtual double? F171 { get; set; }

        public virtual double? F172 { get; set; }

        public virtual double? F173 { get; set; }

        public virtual double? F174 { get; set; }

        public virtual double? F175 { get; set; }

        public virtual double? F176 { get; set; }

        public virtual double? F177 { get; set; }

        public virtual double? F178 { get; set; }

        public virtual double? F179 { get; set; }

        public virtual double? F180 { get; set; }

        public virtual double? F181 { get; set; }

        public virtual double? F182 { get; set; }

        public virtual double? F183 { get; set; }

        public virtual string F261 { get; set; }

        public bool SetF261Safe(string newContent)
        {
            return this.SetF261Safe(newContent, false);
        }

        /// <summary>
        /// F261 and F262 use the same helper pattern as the lower-numbered strings, and Copy
        /// handles them just before the timestamp.
        /// </summary>
        public bool SetF261Safe(string newContent, bool exceptOnCut)
        {
            this.F261 = newContent;
            return false;
        }

        public virtual string F262 { get; set; }

        public bool SetF262Safe(string newContent)
        {
            return this.SetF262Safe(newContent, false);
        }

        public bool SetF262Safe(string newContent, bool exceptOnCut)
        {
            this.F262 = newContent;
            return false;
        }

        /// <summary>
        /// Opaque byte array whose contents no member of this class reads. Copy hands over the
        /// reference it reads from the source, so whether both objects end up sharing one array
        /// depends on how the destination's setter stores it.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }

        /// <summary>
        /// Convenience overload that runs the full copy with exceptOnCut set to false.
        /// </summary>
        public static void Copy(IBauspartarifePlain source, IBauspartarifePlain destination)
        {
            BauspartarifePlain.Copy(source, destination, false);
        }

        /// <summary>
        /// Copies every property from source into destination in declaration order. Strings go
        /// through destination.SetFxxxSafe with exceptOnCut passed along, so the destination's own
        /// implementation decides what that flag does; all other properties are plain assignments.
        /// The destination is overwritten, not merged. For example, with source.F001 = "x" and
        /// destination.F001 = "y", a BauspartarifePlain destination holds "x" afterwards, and a
        /// null in the source replaces any non-null value.
        /// </summary>
        public static void Copy(IBauspartarifePlain source, IBauspartarifePlain destination, bool exceptOnCut)
        {
            // Both arguments are checked before anything is written, so a null argument throws
            // ArgumentNullException and leaves the destination untouched.
            if (source == null)
                throw new ArgumentNullException("source");
            // This check runs after the source check, so when both arguments are null the
            // exception names source.
            if (destination == null)
                throw new ArgumentNullException("destination");

            // The source and destination may be the same object, since nothing rejects that; each
            // property is then read and written back to itself.
            destination.ID = source.ID;
            // The bool from every SetFxxxSafe call is discarded, so Copy gives the caller no
            // signal about any value a destination reports. If one of these setters throws, the
            // properties written before it keep their new values and the reset at the end is not
            // reached.
            destination.SetF001Safe(source.F001, exceptOnCut);
            destination.SetF002Safe(source.F002, exceptOnCut);
            destination.SetF003Safe(source.F003, exceptOnCut);
            destination.SetF004Safe(source.F004, exceptOnCut);
            destination.SetF005Safe(source.F005, exceptOnCut);
            destination.SetF006Safe(source.F006, exceptOnCut);
            destination.SetF007Safe(source.F007, exceptOnCut);
            // Non-string properties skip the helpers and are assigned directly, mixed in with the
            // string calls in declaration order. A property added to the class and the interface
            // is not copied until a matching line is added here.
            destination.F008 = source.F008;
            destination.SetF009Safe(source.F009, exceptOnCut);
            destination.SetF010Safe(source.F010, exceptOnCut);
            destination.SetF011Safe(source.F011, exceptOnCut);
            destination.F012 = source.F012;
            destination.F013 = source.F013;
            destination.F014 = source.F014;
            destination.F015 = source.F015;
            destination.F016 = source.F016;
            destination.SetF017Safe(source.F017, exceptOnCut);
            destination.SetF018Safe(source.F018, exceptOnCut);
            destination.F019 = source.F019;
            destination.F020 = source.F020;
            destination.F021 = source.F021;
            destination.SetF022Safe(source.F022, exceptOnCut);
            destination.SetF023Safe(source.F023, exceptOnCut);
            destination.SetF024Safe(source.F024, exceptOnCut);
            destination.F025 = source.F025;
            destination.SetF026Safe(source.F026, exceptOnCut);
            destination.F027 = source.F027;
            destination.F028 = source.F028;
            destination.F029 = source.F029;
            destination.SetF030Safe(source.F030, exceptOnCut);
            destination.F031 = source.F031;
            destination.SetF032Safe(source.F032, exceptOnCut);
            destination.F033 = source.F033;
            destination.F034 = source.F034;
            destination.F035 = source.F035;
            destination.F036 = source.F036;
            destination.F037 = source.F037;
            destination.F038 = source.F038;
            destination.F039 = source.F039;
            destination.F040 = source.F040;
            destination.F041 = source.F041;
            destination.F042 = source.F042;
            destination.F043 = source.F043;
            destination.F044 = source.F044;
            destination.F045 = source.F045;
            destination.F046 = source.F046;
            destination.F047 = source.F047;
            destination.SetF048Safe(source.F048, exceptOnCut);
            destination.F049 = source.F049;
            destination.F050 = source.F050;
            destination.F051 = source.F051;
            destination.SetF052Safe(source.F052, exceptOnCut);
            destination.F053 = source.F053;
            destination.F054 = source.F054;
            destination.F055 = source.F055;
            destination.F056 = source.F056;
            destination.F057 = source.F057;
            destination.F058 = source.F058;
            destination.F059 = source.F059;
            destination.F060 = source.F060;
            destination.F061 = source.F061;
            destination.F062 = source.F062;
            destination.F063 = source.F063;
            destination.F064 = source.F064;
            destination.F065 = source.F065;
            destination.F066 = source.F066;
            destination.F067 = source.F067;
            destination.F068 = source.F068;
            destination.F069 = source.F069;
            destination.SetF070Safe(source.F070, exceptOnCut);
            destination.F071 = source.F071;
            destination.F072 = source.F072;
            destination.F073 = source.F073;
            destination.SetF074Safe(source.F074, exceptOnCut);
            destination.F075 = source.F075;
            destination.F076 = source.F076;
            destination.F077 = source.F077;
            destination.F078 = source.F078;
            destination.F079 = source.F079;
            destination.F080 = source.F080;
            destination.F081 = source.F081;
            destination.F082 = source.F082;
            destination.F083 = source.F083;
            destination.F084 = source.F084;
            destination.F085 = source.F085;
            destination.F086 = source.F086;
            destination.F087 = source.F087;
            destination.F088 = source.F088;
            destination.F089 = source.F089;
            destination.F090 = source.F090;
            destination.F091 = source.F091;
            destination.F092 = source.F092;
            destination.F093 = source.F093;
            destination.F094 = source.F094;
            destination.SetF095Safe(source.F095, exceptOnCut);
            destination.F096 = source.F096;
            destination.F097 = source.F097;
            destination.F098 = source.F098;
            destination.F099 = source.F099;
            destination.F100 = source.F100;
            destination.F101 = source.F101;
            destination.F102 = source.F102;
            destination.F103 = source.F103;
            destination.F104 = source.F104;
            destination.F105 = source.F105;
            destination.F106 = source.F106;
            destination.F107 = source.F107;
            destination.F108 = source.F108;
            destination.F109 = source.F109;
            destination.F110 = source.F110;
            destination.F111 = source.F111;
            destination.F112 = source.F112;
            destination.SetF113Safe(source.F113, exceptOnCut);
            destination.SetF114Safe(source.F114, exceptOnCut);
            destination.F115 = source.F115;
            destination.F116 = source.F116;
            destination.SetF117Safe(source.F117, exceptOnCut);
            destination.SetF118Safe(source.F118, exceptOnCut);
            destination.F119 = source.F119;
            destination.F120 = source.F120;
            // Nullable DateTime values copied as values; for a BauspartarifePlain destination a
            // null stays null and a set value keeps its Kind.
            destination.F121 = source.F121;
            destination.F122 = source.F122;
            destination.F123 = source.F123;
            destination.F124 = source.F124;
            destination.F125 = source.F125;
            destination.F126 = source.F126;
            destination.F127 = source.F127;
            destination.F128 = source.F128;
            destination.F129 = source.F129;
            destination.F130 = source.F130;
            destination.F131 = source.F131;
            destination.F132 = source.F132;
            destination.F133 = source.F133;
            destination.SetF134Safe(source.F134, exceptOnCut);
            destination.F135 = source.F135;
            destination.SetF136Safe(source.F136, exceptOnCut);
            destination.SetF137Safe(source.F137, exceptOnCut);
            destination.SetF138Safe(source.F138, exceptOnCut);
            destination.F139 = source.F139;
            // short? into short?, the same type on both sides, so no conversion takes place.
            destination.F140 = source.F140;
            destination.F141 = source.F141;
            destination.F142 = source.F142;
            destination.F143 = source.F143;
            destination.F144 = source.F144;
            destination.F145 = source.F145;
            destination.F146 = source.F146;
            destination.SetF147Safe(source.F147, exceptOnCut);
            destination.F148 = source.F148;
            destination.SetF149Safe(source.F149, exceptOnCut);
            destination.F150 = source.F150;
            destination.F151 = source.F151;
            destination.F152 = source.F152;
            destination.F153 = source.F153;
            destination.F154 = source.F154;
            destination.F155 = source.F155;
            destination.F156 = source.F156;
            destination.F157 = source.F157;
            destination.F158 = source.F158;
            destination.F159 = source.F159;
            destination.F160 = source.F160;
            destination.F161 = source.F161;
            destination.F162 = source.F162;
            destination.F163 = source.F163;
            destination.F164 = source.F164;
            destination.F165 = source.F165;
            destination.F166 = source.F166;
            destination.F167 = source.F167;
            destination.F168 = source.F168;
            destination.F169 = source.F169;
            destination.F170 = source.F170;
            destination.F171 = source.F171;
            destination.F172 = source.F172;
            destination.F173 = source.F173;
            destination.F174 = source.F174;
            destination.F175 = source.F175;
            destination.F176 = source.F176;
            destination.F177 = source.F177;
            destination.F178 = source.F178;
            destination.F179 = source.F179;
            destination.F180 = source.F180;
            destination.F181 = source.F181;
            destination.F182 = source.F182;
            destination.F183 = source.F183;
            // The last string fields, copied with the same helper and flag as the earlier ones.
            destination.SetF261Safe(source.F261, exceptOnCut);
            destination.SetF262Safe(source.F262, exceptOnCut);
            // Assigned, not cloned. For a BauspartarifePlain destination, both objects then hold
            // the same array, so a change to its bytes made through one object is visible through
            // the other.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // The reset runs only after every property is written, so ResetDependendSets sees the
            // fully copied state. The as cast yields null for a destination that does not
            // implement IPocoBase, and the call is then skipped without error.
            var destinationPrimary = destination as IPocoBase;
            // Called only on the destination; Copy only reads the source's properties and does not
            // call any methods on it.
            if (destinationPrimary != null)
                destinationPrimary.ResetDependendSets();
        }
    }
}
