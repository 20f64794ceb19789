/*
 * Declares, as embedded interop types, the part of the ADOX COM type library that the program
 * calls. Each interface carries its COM interface GUID plus TypeIdentifier, so the runtime treats
 * it as the same type as any matching declaration embedded in another assembly. Properties,
 * Columns and Tables share Count through _Collection. Their indexers return Property, Column or
 * Table objects, and every call on those objects goes through COM.
 */
namespace ADOX {
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	
	
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface Properties : _Collection, System.Collections.IEnumerable {
        /// <summary>
        /// The key is marshalled as a VARIANT, so a caller can pass either a name string or a
        /// numeric position; DispId 0 makes this indexer the collection's default member.
        /// </summary>
        Property this[[In()]
        [MarshalAs(UnmanagedType.Struct)]
        object Item] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get; }
    }
	
	
    [Guid("00000512-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface _Collection : System.Collections.IEnumerable {
        int Count {
            [DispId(1)]
            get; }
    }
	
	
    /// <summary>
    /// Column and Table declare no members here, so code can hold and pass these COM objects but
    /// cannot call anything on them through these types.
    /// </summary>
    [Guid("0000061C-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface Column {
    }
	
	
    [Guid("00000610-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface Table {
    }
	
	
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [DefaultMember("Value")]
    [ComImport()]
    public interface Property {
        /// <summary>
        /// Value is the default member on both sides: DefaultMember names it for .NET, DispId 0
        /// marks it for COM, and the value travels as a VARIANT in both directions.
        /// </summary>
        object Value {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set; }
    }
	
	
    [Guid("0000061D-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface Columns : _Collection, System.Collections.IEnumerable {
        /// <summary>
        /// DispId -4 is the COM slot for the enumerator. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach can walk the items, and new hides the
        /// IEnumerable method this interface inherits.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        Column this[[In()]
        [MarshalAs(UnmanagedType.Struct)]
        object Item] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get; }
    }
	
	
    [Guid("00000611-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport()]
    public interface Tables : _Collection, System.Collections.IEnumerable {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        Table this[[In()]
        [MarshalAs(UnmanagedType.Struct)]
        object Item] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get; }
    }
	
	
    /// <summary>
    /// The numbers are not in declaration order and must stay equal to the type library's
    /// constants, because TypeIdentifier matches this enum with the library's type of the same
    /// name.
    /// </summary>
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.DataTypeEnum")]
    public enum DataTypeEnum {
        
        adEmpty = 0,
        
        adTinyInt = 16,
        
        adSmallInt = 2,
        
        adInteger = 3,
        
        adBigInt = 20,
        
        adUnsignedTinyInt = 17,
        
        adUnsignedSmallInt = 18,
        
        adUnsignedInt = 19,
        
        adUnsignedBigInt = 21,
        
        adSingle = 4,
        
        adDouble = 5,
        
        adCurrency = 6,
        
        adDecimal = 14,
        
        adNumeric = 131,
        
        adBoolean = 11,
        
        adError = 10,
        
        adUserDefined = 132,
        
        adVariant = 12,
        
        adIDispatch = 9,
        
        adIUnknown = 13,
        
        adGUID = 72,
        
        adDate = 7,
        
        adDBDate = 133,
        
        adDBTime = 134,
        
        adDBTimeStamp = 135,
        
        adBSTR = 8,
        
        adChar = 129,
        
        adVarChar = 200,
        
        adLongVarChar = 201,
        
        adWChar = 130,
        
        adVarWChar = 202,
        
        adLongVarWChar = 203,
        
        adBinary = 128,
        
        adVarBinary = 204,
        
        adLongVarBinary = 205,
        
        adChapter = 136,
        
        adFileTime = 64,
        
        adPropVariant = 138,
        
        adVarNumeric = 139,
    }
}
