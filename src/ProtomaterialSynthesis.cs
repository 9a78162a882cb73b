/*
 * Declares one row type holding an integer id and two lists of integers.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class ProtomaterialSynthesis {
    public int		id;
    public List<int>		addMaterialIdList;
    public List<int>		compositeItemIdList;
}
