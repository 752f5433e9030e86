using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MELRILIX.Infrastructure
{
/// <summary>
/// A view of one range of a pool buffer that holds a lock on that range until disposed. Each
/// enumeration gets its own enumerator.
/// </summary>
public class BufferSegment : IEnumerable<byte>, IEnumerator<byte>
{
	private MemoryPool _Parent;
	private ArraySegment<byte> _buffer;

	private int _bufferIdx;
	private int _currentIdx = -1;

	private bool isDisposed = false;

	// Only MemoryPool should generate this class, and it does so with the correct buffer segment accounting
	public BufferSegment( MemoryPool p, byte[] source, int buffer, int idx, int size )
	{
		// Rejects a range that runs past the source array. For example, idx 100 with size 50 needs
		// at least 150 bytes.
		if( idx + size > source.Length )
			throw new ArgumentException( "Invalid memory pool buffer segment bsize=" + source.Length + " idx=" + idx + " size=" + size + " buffer=" + buffer );

		_Parent = p;
		_bufferIdx = buffer;

		_buffer = new ArraySegment<byte>( source, idx, size );

		// A negative buffer index marks a standalone array that the pool does not track, so no
		// lock is taken or released for it.
		if( _Parent != null && _bufferIdx >= 0 )
			_Parent.AddLockForBuffer( _bufferIdx, idx, size );
	}

	// just in case they forget to call dispose
	~BufferSegment()
	{
		Dispose( false );
	}


	public byte[] Buffer
	{
		get
		{
			return _buffer.Array;
		}
	}

	public int Offset
	{
		get
		{
			return _buffer.Offset;
		}
	}

	public int Length
	{
		get
		{
			return _buffer.Count;
		}
	}

	/// <summary>
	/// Returns the whole backing array, not only this segment, so readers must honour Offset and
	/// Length.
	/// </summary>
	public static implicit operator byte[]( BufferSegment b )
	{
		return b._buffer.Array;
	}

	public IEnumerator<byte> GetEnumerator()
	{
		return EnumerateBytes();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return EnumerateBytes();
	}

	private IEnumerator<byte> EnumerateBytes()
	{
		for( int i = 0 ; i < _buffer.Count ; ++i )
			yield return _buffer.Array[ _buffer.Offset + i ];
	}

	public byte Current
	{
		get
		{
			return _buffer.Array[ _buffer.Offset + _currentIdx ];
		}
	}

	[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
	void Dispose( bool disposing )
	{
		// The flag is set before release, so a second Dispose or the finalizer does nothing. A
		// failed release is swallowed so neither call ever throws.
		if( !isDisposed )
		{
			isDisposed = true;
			try
			{
				if( _Parent != null && _bufferIdx >= 0 )
					_Parent.RemoveLockForBuffer( _bufferIdx, _buffer.Offset, _buffer.Count );
			}
			catch { }
		}
	}

	public void Dispose()
	{
		Dispose( true );
		GC.SuppressFinalize( this );
	}

	//----------------------------------------------------
	// allow iteration
	object IEnumerator.Current
	{
		get
		{
			return _buffer.Array[ _buffer.Offset + _currentIdx ];
		}
	}

	public bool MoveNext()
	{
		// At the end the position is reset, so the same segment can be enumerated again.
		if( _currentIdx + 1 >= _buffer.Count )
		{
			Reset();
			return false;
		}
		else
		{
			_currentIdx++;
			return true;
		}
	}

	public void Reset()
	{
		_currentIdx = -1;
	}
}

/// <summary>
/// SODStream reads in chunks, this class makes sure the reads are aligned properly and 
/// are standard size so that overlapped IO can use addresses and file pointers.
/// It also uses the singleton library to keep memory allocation global so that
/// we are not repeatedly allocating new memory chunks.  It uses buffer locking
/// to track which segments of the pool are in use.
/// </summary>
public class MemoryPool
{
	//-------------------------------------------------------------
	private const int OS_MEM_SIZE = 20 * 1024 * 1024;
	/// <summary>
	/// Each slot holds one pool buffer. A null slot has been released, and Alloc reuses it before
	/// growing the array.
	/// </summary>
	private byte[][] _MemBuffer;

	public static MemoryPool Instance
	{
		get
		{
			return Singleton<MemoryPool>.Instance;
		}
	}

	private Object _LockObj = new Object();
	private Int32 _MemBufferCount = 0;

	//-----------------------------------------------------------
	private class MemLock : IComparable<MemLock>
	{
		public int index;
		public int size;
		public int CompareTo( MemLock other )
		{
			return index.CompareTo( other.index );
		}
	}
	private Dictionary<int,List<MemLock>> _MemoryLocks = new Dictionary<int,List<MemLock>>();

	//-----------------------------------------------------------
	private MemoryPool()
	{
		// The first buffer is 20 * 1024 * 1024 = 20,971,520 bytes. Buffer 0 is never released.
		Alloc( OS_MEM_SIZE );
	}

	//-----------------------------------------------------------
	private void Alloc( int size )
	{
		// Callers must hold _LockObj, because this method and SearchForFreeBuffer take no lock of
		// their own.
		for( int i = 0 ; i < _MemBufferCount ; ++i )
		{
			if( _MemBuffer[ i ] == null )
			{
				_MemoryLocks[ i ] = new List<MemLock>();
				_MemBuffer[ i ] = new byte[ size ];
				return;
			}
		}

		_MemBufferCount++;
		byte[][] s = new byte[ _MemBufferCount ][];
		if( _MemBuffer != null )
			_MemBuffer.CopyTo( s, 0 );
		_MemBuffer = s; s = null;

		byte[] newB = new byte[ size ];
		_MemoryLocks[ _MemBufferCount - 1 ] = new List<MemLock>();
		_MemBuffer[ _MemBufferCount - 1 ] = newB;
	}
	//-----------------------------------------------------------
	private void DeAlloc( int index )
	{
		_MemBuffer[ index ] = null;
		_MemoryLocks[ index ] = null;
	}

	//-----------------------------------------------------------
	public void AddLockForBuffer( int Buffer, int idx, int size )
	{
		// This runs inside GetBuffer's lock through the BufferSegment constructor. Monitor locks
		// are re-entrant, so the nested lock does not deadlock.
		lock( _LockObj )
		{
			MemLock newlock = new MemLock();
			newlock.index = idx;
			newlock.size = size;
			// Keeps each list sorted by start index, which the gap scan in SearchForFreeBuffer
			// relies on. Only the start is compared, so a second lock at the same start throws
			// even when its size differs.
			int ret = _MemoryLocks[ Buffer ].BinarySearch( newlock );
			if( ret < 0 )
			{
				_MemoryLocks[ Buffer ].Insert( ~ret, newlock );
			}
			else
			{
				throw new ArgumentException( "Buffer segment insert fail" );
			}
		}
	}

	//-----------------------------------------------------------
	public void RemoveLockForBuffer( int Buffer, int idx, int size )
	{
		lock( _LockObj )
		{
			foreach( MemLock m in _MemoryLocks[ Buffer ] )
			{
				// A lock is removed only when both start and size match. The break stops the
				// foreach before it resumes over the changed list, which would throw.
				if( m.index == idx && m.size == size )
				{
					_MemoryLocks[ Buffer ].Remove( m );
					break;
				}
			}
			// Buffer 0 stays even when it is empty, so the pool keeps its first block.
			if( _MemoryLocks[ Buffer ].Count == 0 && Buffer != 0 )
			{
				DeAlloc( Buffer );
			}
		}
	}

	[SuppressMessage( "MELRILIX.NextGen.Correctness", "NG1002:DirectRecursion", Justification = "TODO: Review suppression." )]
	private int SearchForFreeBuffer( int size, out int whichBuffer )
	{
		// First fit: scans the gaps between the sorted locks, then the tail. For locks [0,100) and
		// [300,400) and a request of 150, the gap 100..300 holds 200 bytes, so offset 100 is
		// returned.
		whichBuffer = -1;
		// A request larger than one pool buffer returns -1 with whichBuffer -1, so GetBuffer hands
		// out an untracked array.
		if( size > OS_MEM_SIZE )
			return -1;

		for( int i = 0 ; i < _MemBufferCount ; ++i )
		{
			whichBuffer = i;

			if( _MemBuffer[ i ] == null )
				continue;

			// size of block
			List<MemLock> memlocks = _MemoryLocks[ i ];
			int bsize = _MemBuffer[ i ].Length;
			int last = 0;

			int start, end;
			foreach( MemLock a in memlocks )
			{
				start = a.index;
				end = a.index + a.size;

				if( start - last >= size )
				{
					return last;
				}
				last = end;
			}


			if( bsize - last >= size )
			{
				return last;
			}

		}

		// need to alloc more space off OS
		Alloc( OS_MEM_SIZE );
		// After Alloc an empty buffer of OS_MEM_SIZE exists, so the retry finds room for any size
		// within that limit.
		return SearchForFreeBuffer( size, out whichBuffer );
	}

	//-----------------------------------------------------------
	public BufferSegment GetBuffer( Int64 size )
	{
		// Convert.ToInt32 throws OverflowException for sizes beyond Int32.MaxValue.
		return GetBuffer( Convert.ToInt32( size ) );
	}

	[SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression." )]
	public BufferSegment GetBuffer( Int32 size )
	{
		lock( _LockObj )
		{
			int whichB = 0;
			int ret = SearchForFreeBuffer( size, out whichB );

			if( ret >= 0 )
			{
				// allocate chunk out of an existing buffer
				return new BufferSegment( this, _MemBuffer[ whichB ], whichB, ret, size );
			}
			else
			{
				// allocate a whole new buffer
				byte[] buffer = new byte[ size ];
				// whichB is -1 here, so the segment takes no pool lock.
				return new BufferSegment( this, buffer, whichB, 0, size );
			}
		}
	}
}
}
