using UnityEngine;

public interface IOrgan 
{
    /// <summary>
    /// 器官的ID，每个器官必须有一个唯一的ID号
    /// </summary>
    int m_ID
    {
         // The setter is public, so the uniqueness of m_ID depends on whoever assigns it.
         get;set;
    }
}
