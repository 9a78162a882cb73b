/*
 * Guard that decides whether an entity may move between two integer states.
 */
using System;
                            
public interface GFSMCondition<T>
{
        bool CanExecute (T entity, int lastState, int changeState, params System.Object[] args);
}
