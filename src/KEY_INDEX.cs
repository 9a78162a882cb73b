/// key对应的value的起始类型的ID
public enum KEY_INDEX
{
    /// <summary>
    /// Each scalar type owns a block of 1000 ids with inclusive bounds, e.g. 32-bit ints span 3001
    /// to 4000.
    /// </summary>
    KEY_BOOL_START = 1,
    KEY_BOOL_END = 1000,                                                                                      
    KEY_INT8_START = 1001,   
    KEY_INT8_END = 2000,
    KEY_INT16_START = 2001,  
    KEY_INT16_END = 3000,
    KEY_INT32_START = 3001,    
    KEY_INT32_END = 4000, 
    KEY_INT64_START = 4001,    
    KEY_INT64_END = 5000,
    KEY_STRING_START = 5001,   
    KEY_STRING_END = 6000,
	
    /// <summary>
    /// List blocks repeat the scalar order 6000 higher, so the int32 list block starts at 9001,
    /// which is 3001 plus 6000.
    /// </summary>
    KEY_BOOL_LIST_START = 6001,    
    KEY_BOOL_LIST_END = 7000,
    KEY_INT8_LIST_START = 7001,   
    KEY_INT8_LIST_END = 8000,
    KEY_INT16_LIST_START = 8001,  
    KEY_INT16_LIST_END = 9000,
    KEY_INT32_LIST_START = 9001,    
    KEY_INT32_LIST_END = 10000, 
    KEY_INT64_LIST_START = 10001,    
    KEY_INT64_LIST_END = 11000,
    KEY_STRING_LIST_START = 11001,   
    KEY_STRING_LIST_END = 12000,
}

/// <summary>
/// KEY_TYPE k matches the KEY_INDEX block starting at (k-1)*1000+1, e.g. INT 4 at 3001 and INT_LIST
/// 10 at 9001.
/// </summary>
public enum KEY_TYPE //key所对应的value的类型的ID 
{
    BOOL = 1,
	BYTE = 2,
    SHORT = 3,
    INT = 4,
    LONG = 5,
    STRING = 6,
	
	BOOL_LIST = 7,
	SBYTE_LIST = 8,
	SHORT_LIST = 9,
	INT_LIST = 10,
	LONG_LIST = 11,
	STRING_LIST = 12,
	ERROR_TYPE = 13,
}
