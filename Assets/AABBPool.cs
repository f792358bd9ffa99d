/*
 * Hands out reusable AABB objects in order from a growing list. CleanPool rewinds the cursor so
 * the same objects are returned again, and now and then it trims the list back toward its
 * high-water mark. ClearPool drops every entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class AABBPool
{
    readonly List<AABB> _listAABB = new List<AABB>();

    readonly int _maxNumCleans;
	readonly int _numEntriesToRemove;

    int _nextPoolIndex;
	int _maxPoolIndex;
	int _numCleans;

    public AABBPool(int maxNumCleans, int numEntiresToRemove) {
		_maxNumCleans = maxNumCleans;
		_numEntriesToRemove = numEntiresToRemove;
	}

    public AABB GetAABB(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
    {
        AABB result;
        if (_nextPoolIndex >= _listAABB.Count) {
			result = AABB.NewBoundingBox(minX, minY, minZ, maxX, maxY, maxZ);
			_listAABB.Add(result);
		}
		else {
			result = _listAABB[_nextPoolIndex];
			result.SetBounds(minX, minY, minZ, maxX, maxY, maxZ);
		}
		_nextPoolIndex++;
		return result;
    }

    public void CleanPool()
    {
        if (_nextPoolIndex > _maxPoolIndex) {
			_maxPoolIndex = _nextPoolIndex;
		}
		// Compares before incrementing, so the trim happens on call maxNumCleans + 1. Example:
		// 5000 entries, high-water 1200 and 2000 to remove keep max(1200, 3000) = 3000 entries.
		if (_numCleans++ == _maxNumCleans) {
			var num = Math.Max(_maxPoolIndex, _listAABB.Count - _numEntriesToRemove);
			while (_listAABB.Count > num) {
				_listAABB.RemoveAt(num);
			}
			_maxPoolIndex = 0;
			_numCleans = 0;
		}
		_nextPoolIndex = 0;
    }

    public void ClearPool(){
        _nextPoolIndex = 0;
        _listAABB.Clear();
    }
}
