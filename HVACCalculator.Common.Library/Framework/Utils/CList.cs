/*
 * Wraps List<T> so that every public member is virtual, with OnClear and OnRemove hooks that run
 * before elements leave the list. Each member hides the List<T> one with new and forwards to base.
 * The class lists IList<T>, ICollection<T> and IEnumerable<T> again, so calls through those
 * interfaces reach these members. Calls through a List<T> reference go straight to the base and
 * skip both overrides and hooks. The IfNotContains helpers, Contains(IEnumerable), ContainsAny and
 * GetNotContainedItems all use the virtual Contains, so a subclass that changes matching, as
 * CStringList does, changes them too.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Framework.Utils
{
  /// <summary>
  /// Generic List class with overridable members.
  /// </summary>
  /// <typeparam name="T">The type of elements in the list.</typeparam>
  [TypeConverter(typeof(CUniversalCollectionTypeConverter))]
  public class CList<T> : List<T>, IList<T>, ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable, System.Collections.IList, System.Collections.ICollection
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CList&lt;T&gt;"/> class.
    /// </summary>
    public CList()
        : base()
    {

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CList&lt;T&gt;"/> class that contains elements copied from the specified collection and has sufficient capacity to accommodate the number of elements copied.
    /// </summary>
    /// <param name="collection">The collection whose elements are copied to the new list.</param>
    public CList(IEnumerable<T> collection)
        : base(collection)
    {

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CList&lt;T&gt;"/> class that is empty and has the specified initial capacity.
    /// </summary>
    /// <param name="capacity">The number of elements that the new list can initially store.</param>
    public CList(int capacity)
        : base(capacity)
    {

    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Called when calling the Clear() method.
    /// </summary>
    protected virtual void OnClear()
    {
    }

    /// <summary>
    /// Called when calling the Remove() method.
    /// </summary>
    /// <param name="item">The item to remove.</param>
    protected virtual void OnRemove(T item)
    {
    }

    #endregion
    #region Public Read-Only Properties


    #region Alphabetical Members


    /// <summary>
    /// Gets the number of elements actually contained in the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    public virtual new int Count
    {
      // Always equals base.Count unless a subclass overrides it.
      get
      {
        return base.Count;
      }
    }

    #endregion

    #endregion
    #region Public Indexers

    /// <summary>
    /// Gets or sets the element at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the element to get or set.</param>
    /// <returns>The element at the specified index.</returns>
    public virtual new T this[int index]
    {
      // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from List<T>. RemoveAt
      // and RemoveRange read through this indexer, so overriding it also changes what OnRemove
      // receives.
      get
      {
        return base[index];
      }
      // Replacing an element does not call OnRemove for the old value; only Remove, RemoveAt,
      // RemoveRange and Clear notify the hooks.
      set
      {
        base[index] = value;
      }
    }

    #endregion
    #region Public Methods

    #region Add

    /// <summary>
    /// Adds an object to the end of the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="item">The object to be added to the end of the <see cref="CList&lt;T&gt;"/>.</param>
    public virtual new void Add(T item)
    {
      // AddAndReturn, AddIfNotContains and AddRangeIfNotContains all call this virtual Add, so an
      // override sees items from those paths. AddRange and InsertRange go to the base directly and
      // bypass it.
      base.Add(item);
    }

    /// <summary>
    /// Adds an object to the end of the <see cref="CList&lt;T&gt;"/> and returns it.
    /// </summary>
    /// <param name="item">The object to be added to the end of the <see cref="CList&lt;T&gt;"/>.</param>
    /// <returns>The added object.</returns>
    public T AddAndReturn(T item)
    {
      // Returns the same instance it was given, so a new element can be created, added and kept in
      // one expression.
      Add(item);
      return item;
    }

    /// <summary>
    /// Adds an object to the end of the <see cref="CList&lt;T&gt;"/> if not already contained.
    /// </summary>
    /// <param name="item">The object to be added to the end of the <see cref="CList&lt;T&gt;"/>.</param>
    /// <returns>True if the element was added, false otherwise.</returns>
    public virtual bool AddIfNotContains(T item)
    {
      // The duplicate check uses the virtual Contains, which by default compares with
      // EqualityComparer<T>.Default. On [a, b], AddIfNotContains(b) returns false and leaves two
      // elements, while AddIfNotContains(c) appends c and returns true.
      if(Contains(item))
      {
        return false;
      }
      Add(item);
      return true;
    }

    /// <summary>
    /// Adds the elements of the specified collection to the end of the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="collection">The collection whose elements should be added to the end of the <see cref="CList&lt;T&gt;"/>. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
    public virtual new void AddRange(IEnumerable<T> collection)
    {
      // Copies the whole collection in one base call, so overrides of Add are not invoked and
      // duplicates are kept. A null collection throws ArgumentNullException.
      base.AddRange(collection);
    }

    /// <summary>
    /// Adds the elements of the specified collection to the end of the <see cref="CList&lt;T&gt;"/> if not already contained.
    /// </summary>
    /// <param name="collection">The collection whose elements should be added to the end of the <see cref="CList&lt;T&gt;"/>. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
    public virtual void AddRangeIfNotContains(IEnumerable<T> collection)
    {
      // Each item is checked against the list as it grows, so duplicates inside the collection are
      // dropped as well: adding [c, c, a] to [a, b] gives [a, b, c].
      foreach(var item in collection)
      {
        AddIfNotContains(item);
      }
    }

    #endregion

    #region Insert

    /// <summary>
    /// Inserts an element into the <see cref="CList&lt;T&gt;"/> at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The object to insert.</param>
    public virtual new void Insert(int index, T item)
    {
      // index may equal Count to append; a larger or negative value throws
      // ArgumentOutOfRangeException.
      base.Insert(index, item);
    }

    /// <summary>
    /// Inserts an element into the <see cref="CList&lt;T&gt;"/> at the specified index if not already cotained.
    /// </summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The object to insert.</param>
    /// <returns>True if the element was added, false otherwise.</returns>
    public virtual bool InsertIfNotContains(int index, T item)
    {
      // Works like AddIfNotContains but inserts at index. The index is only checked when an insert
      // actually happens, so a bad index with an item already present returns false without
      // throwing.
      if(Contains(item))
      {
        return false;
      }
      Insert(index, item);
      return true;
    }

    /// <summary>
    /// Inserts the elements of a collection into the <see cref="CList&lt;T&gt;"/> at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index at which the new elements should be inserted.</param>
    /// <param name="collection">The collection whose elements should be inserted into the <see cref="CList&lt;T&gt;"/>. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
    public virtual new void InsertRange(int index, IEnumerable<T> collection)
    {
      // Inserts all items as one block, with no duplicate check and no call to an overridden
      // Insert.
      base.InsertRange(index, collection);
    }

    /// <summary>
    /// Inserts the elements of a collection into the <see cref="CList&lt;T&gt;"/> at the specified index if not already cotained.
    /// </summary>
    /// <param name="index">The zero-based index at which the new elements should be inserted.</param>
    /// <param name="collection">The collection whose elements should be inserted into the <see cref="CList&lt;T&gt;"/>. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
    public virtual void InsertRangeIfNotContains(int index, IEnumerable<T> collection)
    {
      // The position advances once per inserted item, which keeps source order: inserting
      // [a, x, b] at 1 into [x, y] places a at 1 and b at 2, giving [x, a, b, y].
      foreach(var item in collection)
      {
        if(InsertIfNotContains(index, item))
        {
          index++;
        }
      }
    }

    #endregion

    #region AsReadOnly

    /// <summary>
    /// Returns a read-only <see cref="ReadOnlyCollection&lt;T&gt;"/> wrapper for the current collection.
    /// </summary>
    /// <returns>An object that acts as a read-only wrapper around the current <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new ReadOnlyCollection<T> AsReadOnly()
    {
      // The wrapper is live: it shows later changes to this list but offers no way to change it.
      return base.AsReadOnly();
    }

    #endregion

    #region BinarySearch

    /// <summary>
    /// Searches the entire sorted <see cref="CList&lt;T&gt;"/> for an element using the default comparer and returns the zero-based index of the element.
    /// </summary>
    /// <param name="item">The object to locate. The value can be null for reference types.</param>
    /// <returns>The zero-based index of item in the sorted <see cref="CList&lt;T&gt;"/>, if item is found; otherwise, a negative number that is the bitwise complement of the index of the next element that is larger than item or, if there is no larger element, the bitwise complement of <see cref="List&lt;T&gt;.Count"/>.</returns>
    public virtual new int BinarySearch(T item)
    {
      // Valid only when the list is sorted by the default comparer. On [1, 3, 5] a search for 3
      // returns 1, and a search for 4 returns ~2, that is -3.
      return base.BinarySearch(item);
    }

    /// <summary>
    /// Searches the entire sorted <see cref="CList&lt;T&gt;"/> for an element using the specified comparer and returns the zero-based index of the element.
    /// </summary>
    /// <param name="item">The object to locate. The value can be null for reference types.</param>
    /// <param name="comparer">The <see cref="IComparer&lt;T&gt;"/> implementation to use when comparing elements, or null to use the default comparer Default.</param>
    /// <returns>The zero-based index of item in the sorted List, if item is found; otherwise, a negative number that is the bitwise complement of the index of the next element that is larger than item or, if there is no larger element, the bitwise complement of Count.</returns>
    public virtual new int BinarySearch(T item, IComparer<T> comparer)
    {
      // The list must be sorted with the same comparer that is passed here, otherwise the result
      // is undefined.
      return base.BinarySearch(item, comparer);
    }

    /// <summary>
    /// Searches a range of elements in the sorted <see cref="CList&lt;T&gt;"/> for an element using the specified comparer and returns the zero-based index of the element.
    /// </summary>
    /// <param name="index">The zero-based starting index of the range to search.</param>
    /// <param name="count">The length of the range to search.</param>
    /// <param name="item">The object to locate. The value can be null for reference types.</param>
    /// <param name="comparer">The <see cref="IComparer&lt;T&gt;"/> implementation to use when comparing elements, or null to use the default comparer Default.</param>
    /// <returns>The zero-based index of item in the sorted List, if item is found; otherwise, a negative number that is the bitwise complement of the index of the next element that is larger than item or, if there is no larger element, the bitwise complement of Count.</returns>
    public virtual new int BinarySearch(int index, int count, T item, IComparer<T> comparer)
    {
      // Only positions index to index + count - 1 are searched, but the returned position is still
      // relative to the whole list.
      return base.BinarySearch(index, count, item, comparer);
    }

    #endregion

    #region Clear

    /// <summary>
    /// Removes all elements from the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    public virtual new void Clear()
    {
      // OnClear runs first, so the hook can still see every element; Clear does not call OnRemove
      // for each element.
      OnClear();
      base.Clear();
    }

    #endregion

    #region Contains

    /// <summary>
    /// Determines whether an element is in the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>True if item is found in the <see cref="CList&lt;T&gt;"/>; otherwise, false.</returns>
    public virtual new bool Contains(T item)
    {
      // Every duplicate-aware helper in this class asks this member, so overriding it changes
      // matching for all of them.
      return base.Contains(item);
    }

    /// <summary>
    /// Determines whether all elements are in the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="items">The colection of objects to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>True if all items are found in the <see cref="CList&lt;T&gt;"/>; otherwise, false.</returns>
    public virtual bool Contains(IEnumerable<T> items)
    {
      // An empty items sequence gives true, and the loop stops at the first missing item. Repeats
      // in items need only one matching element, so [a, a] counts as contained in [a].
      foreach(var item in items)
      {
        if(!Contains(item))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Determines whether any items are in the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="items">The colection of objects to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>True if any of the items is found in the <see cref="CList&lt;T&gt;"/>; otherwise, false.</returns>
    public virtual bool ContainsAny(IEnumerable<T> items)
    {
      // An empty items sequence gives false; the loop stops at the first match.
      foreach(var item in items)
      {
        if(Contains(item))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Determines whether the items are in the <see cref="CList&lt;T&gt;"/> in the same order.
    /// </summary>
    /// <param name="items">The colection of objects to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>True if all items are found in the <see cref="CList&lt;T&gt;"/> in the same order; otherwise, false.</returns>
    public virtual bool ContainsWithSameOrder(IEnumerable<T> items)
    {
      // items must match the list's leading elements, each at the position of its first
      // occurrence. On [a, b, c], [a, b] gives true and [b, c] gives false because IndexOf(b) is
      // 1, not 0. On [a, a], the items [a, a] give false because the second a is also found at 0.
      var Index = 0;
      foreach(var item in items)
      {
        if(IndexOf(item) != Index)
        {
          return false;
        }
        Index++;
      }
      return true;
    }

    /// <summary>
    /// Gets the not contained items.
    /// </summary>
    /// <param name="items">The items.</param>
    public virtual IEnumerable<T> GetNotContainedItems(IEnumerable<T> items)
    {
      // Builds a new List<T> at once, keeping the order and any repeats from items; later changes
      // to this list do not alter it.
      var Result = new List<T>();
      foreach(var item in items)
      {
        if(!Contains(item))
        {
          Result.Add(item);
        }
      }
      return Result;
    }

    #endregion

    #region ConvertAll

    /// <summary>
    /// Converts the elements in the current <see cref="CList&lt;T&gt;"/> to another type, and returns a list containing the converted elements.
    /// </summary>
    /// <typeparam name="TOutput">The type of the elements of the target array.</typeparam>
    /// <param name="converter">A <see cref="Converter&lt;TInput, TOutput&gt;"/> delegate that converts each element from one type to another type.</param>
    /// <returns>A <see cref="List&lt;T&gt;"/> of the target type containing the converted elements from the current <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter)
    {
      // The result is a plain List<TOutput>, not a CList, and the converter runs once per element
      // in list order.
      return base.ConvertAll<TOutput>(converter);
    }

    #endregion

    #region CopyTo

    /// <summary>
    /// Copies the entire <see cref="CList&lt;T&gt;"/> to a compatible one-dimensional array, starting at the beginning of the target array.
    /// </summary>
    /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from <see cref="CList&lt;T&gt;"/>. The <see cref="Array"/> must have zero-based indexing.</param>
    public virtual new void CopyTo(T[] array)
    {
      // array needs room for Count elements from position 0, otherwise ArgumentException is
      // thrown.
      base.CopyTo(array);
    }

    /// <summary>
    /// Copies the entire <see cref="CList&lt;T&gt;"/> to a compatible one-dimensional array, starting at the specified index of the target array. 
    /// </summary>
    /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from <see cref="CList&lt;T&gt;"/>. The <see cref="Array"/> must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public virtual new void CopyTo(T[] array, int arrayIndex)
    {
      // arrayIndex + Count must not exceed array.Length: copying 3 elements at arrayIndex 2 needs
      // an array of at least 5.
      base.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Copies a range of elements from the <see cref="CList&lt;T&gt;"/> to a compatible one-dimensional array, starting at the specified index of the target array.
    /// </summary>
    /// <param name="index">The zero-based index in the source <see cref="CList&lt;T&gt;"/> at which copying begins.</param>
    /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from <see cref="CList&lt;T&gt;"/>. The <see cref="Array"/> must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    /// <param name="count">The number of elements to copy.</param>
    public virtual new void CopyTo(int index, T[] array, int arrayIndex, int count)
    {
      // Copies count elements from position index of this list into array from arrayIndex on; both
      // ranges must fit.
      base.CopyTo(index, array, arrayIndex, count);
    }

    #endregion

    #region Exists

    /// <summary>
    /// Determines whether the <see cref="CList&lt;T&gt;"/> contains elements that match the conditions defined by the specified predicate.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the elements to search for.</param>
    /// <returns>True if the <see cref="CList&lt;T&gt;"/> contains one or more elements that match the conditions defined by the specified predicate; otherwise, false.</returns>
    public virtual new bool Exists(Predicate<T> match)
    {
      // Stops at the first match; an empty list gives false.
      return base.Exists(match);
    }

    #endregion

    #region Find

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the first occurrence within the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The first element that matches the conditions defined by the specified predicate, if found; otherwise, the default value for type T.</returns>
    public virtual new T Find(Predicate<T> match)
    {
      // For value types a default result such as 0 cannot be told apart from a real match;
      // FindIndex tells the two apart.
      return base.Find(match);
    }

    /// <summary>
    /// Retrieves all the elements that match the conditions defined by the specified predicate.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>A <see cref="List&lt;T&gt;"/> containing all the elements that match the conditions defined by the specified predicate, if found; otherwise, an empty <see cref="List&lt;T&gt;"/>.</returns>
    public virtual new List<T> FindAll(Predicate<T> match)
    {
      // The result is a separate List<T> built at call time, not a CList.
      return base.FindAll(match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the first occurrence within the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the first occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindIndex(Predicate<T> match)
    {
      return base.FindIndex(match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the first occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from the specified index to the last element.
    /// </summary>
    /// <param name="startIndex">The zero-based starting index of the search.</param>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the first occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindIndex(int startIndex, Predicate<T> match)
    {
      // Searches from startIndex to the end; startIndex may equal Count, which searches nothing
      // and returns -1.
      return base.FindIndex(startIndex, match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the first occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that starts at the specified index and contains the specified number of elements.
    /// </summary>
    /// <param name="startIndex">The zero-based starting index of the search.</param>
    /// <param name="count">The number of elements in the section to search.</param>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the first occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindIndex(int startIndex, int count, Predicate<T> match)
    {
      // Searches startIndex to startIndex + count - 1; on a list of 5, startIndex 3 with count 3
      // throws because the range runs past the end.
      return base.FindIndex(startIndex, count, match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the last occurrence within the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The last element that matches the conditions defined by the specified predicate, if found; otherwise, the default value for type T.</returns>
    public virtual new T FindLast(Predicate<T> match)
    {
      return base.FindLast(match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the last occurrence within the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the last occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindLastIndex(Predicate<T> match)
    {
      return base.FindLastIndex(match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the last occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from the first element to the specified index.
    /// </summary>
    /// <param name="startIndex">The zero-based starting index of the backward search.</param>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the last occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindLastIndex(int startIndex, Predicate<T> match)
    {
      // Searches backward from startIndex to 0, so on [a, b, c] with startIndex 1 only b and then
      // a are examined.
      return base.FindLastIndex(startIndex, match);
    }

    /// <summary>
    /// Searches for an element that matches the conditions defined by the specified predicate, and returns the zero-based index of the last occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that contains the specified number of elements and ends at the specified index.
    /// </summary>
    /// <param name="startIndex">The zero-based starting index of the backward search.</param>
    /// <param name="count">The number of elements in the section to search.</param>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the last occurrence of an element that matches the conditions defined by match, if found; otherwise, –1.</returns>
    public virtual new int FindLastIndex(int startIndex, int count, Predicate<T> match)
    {
      // The range is the count elements that end at startIndex: startIndex 4 with count 2 examines
      // positions 4 and 3.
      return base.FindLastIndex(startIndex, count, match);
    }

    #endregion

    #region ForEach

    /// <summary>
    /// Performs the specified action on each element of the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="action">The <see cref="Action&lt;T&gt;"/> delegate to perform on each element of the <see cref="CList&lt;T&gt;"/>.</param>
    public virtual new void ForEach(Action<T> action)
    {
      base.ForEach(action);
    }

    #endregion

    #region GetEnumerator

    /// <summary>
    /// Returns an enumerator that iterates through the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <returns>A <see cref="IEnumerator&lt;T&gt;"/> for the <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new IEnumerator<T> GetEnumerator()
    {
      // Returns the List<T> enumerator boxed as IEnumerator<T>, so foreach over a CList allocates.
      // Changing the list while enumerating still throws InvalidOperationException on the next
      // MoveNext.
      return base.GetEnumerator();
    }

    /// <summary>
    /// Sends non-generic enumeration, such as the foreach over IList in
    /// CUniversalCollectionTypeConverter, to the virtual GetEnumerator so that overrides apply
    /// there too.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    #region GetRange

    /// <summary>
    /// Creates a shallow copy of a range of elements in the source <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="index">The zero-based <see cref="CList&lt;T&gt;"/> index at which the range starts.</param>
    /// <param name="count">The number of elements in the range.</param>
    /// <returns>A shallow copy of a range of elements in the source <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new List<T> GetRange(int index, int count)
    {
      // Returns a List<T> holding the same references. Adding or removing in either list does not
      // affect the other, but reference-type elements are shared objects.
      return base.GetRange(index, count);
    }

    #endregion

    #region IndexOf

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the first occurrence within the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>The zero-based index of the first occurrence of item within the <see cref="CList&lt;T&gt;"/>, if found; otherwise, -1.</returns>
    public virtual new int IndexOf(T item)
    {
      // ContainsWithSameOrder relies on this member, and CStringList overrides it to apply its
      // case rule.
      return base.IndexOf(item);
    }

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the first occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from the specified index to the last element.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <param name="index">The zero-based starting index of the search.</param>
    /// <returns>The zero-based index of the first occurrence of item within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from index to the last element, if found; otherwise, -1.</returns>
    public virtual new int IndexOf(T item, int index)
    {
      return base.IndexOf(item, index);
    }

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the first occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that starts at the specified index and contains the specified number of elements.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <param name="index">The zero-based starting index of the search.</param>
    /// <param name="count">The number of elements in the section to search.</param>
    /// <returns>The zero-based index of the first occurrence of item within the range of elements in the <see cref="CList&lt;T&gt;"/> that starts at index and contains count number of elements, if found; otherwise, -1.</returns>
    public virtual new int IndexOf(T item, int index, int count)
    {
      // Searches index to index + count - 1 and returns a position in the whole list.
      return base.IndexOf(item, index, count);
    }

    #endregion

    #region LastIndexOf

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the last occurrence within the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>The zero-based index of the last occurrence of item within the entire the <see cref="CList&lt;T&gt;"/>, if found; otherwise, -1.</returns>
    public virtual new int LastIndexOf(T item)
    {
      return base.LastIndexOf(item);
    }

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the last occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from the first element to the specified index.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <param name="index">The zero-based starting index of the backward search.</param>
    /// <returns>The zero-based index of the last occurrence of item within the range of elements in the <see cref="CList&lt;T&gt;"/> that extends from the first element to index, if found; otherwise, -1.</returns>
    public virtual new int LastIndexOf(T item, int index)
    {
      // Searches backward from index to 0.
      return base.LastIndexOf(item, index);
    }

    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the last occurrence within the range of elements in the <see cref="CList&lt;T&gt;"/> that contains the specified number of elements and ends at the specified index.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <param name="index">The zero-based starting index of the backward search.</param>
    /// <param name="count">The number of elements in the section to search.</param>
    /// <returns>The zero-based index of the last occurrence of item within the range of elements in the <see cref="CList&lt;T&gt;"/> that contains count number of elements and ends at index, if found; otherwise, -1.</returns>
    public virtual new int LastIndexOf(T item, int index, int count)
    {
      // The range is the count elements that end at index, searched backward.
      return base.LastIndexOf(item, index, count);
    }

    #endregion

    #region Remove

    /// <summary>
    /// Removes the first occurrence of a specific object from the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="item">The object to remove from the <see cref="CList&lt;T&gt;"/>. The value can be null for reference types.</param>
    /// <returns>True if item was successfully removed from the <see cref="CList&lt;T&gt;"/>; otherwise, false. This method also returns false if item is not found in the <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new bool Remove(T item)
    {
      // OnRemove runs before the base lookup, so it is called even when item is absent and Remove
      // returns false. Only the first equal element is removed.
      OnRemove(item);
      return base.Remove(item);
    }

    /// <summary>
    /// Removes the element at the specified index of the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="index">The zero-based index of the element to remove.</param>
    public virtual new void RemoveAt(int index)
    {
      // The element is read through the indexer first, so an invalid index throws before OnRemove
      // or the removal happens.
      OnRemove(this[index]);
      base.RemoveAt(index);
    }

    /// <summary>
    /// Removes a range of elements from the <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    /// <param name="index">The zero-based starting index of the range of elements to remove.</param>
    /// <param name="count">The number of elements to remove.</param>
    public virtual new void RemoveRange(int index, int count)
    {
      // OnRemove sees each element in ascending order while it is still in the list. With index 1
      // and count 2 on [a, b, c, d], it receives b and then c, and the list becomes [a, d]. A
      // range past the end throws from the indexer after the hooks for the earlier elements have
      // run.
      for(var i = 0; i < count; i++)
      {
        OnRemove(this[index + i]);
      }
      base.RemoveRange(index, count);
    }

    #endregion

    #region Reverse

    /// <summary>
    /// Reverses the order of the elements in the entire <see cref="CList&lt;T&gt;"/>.
    /// </summary>
    public virtual new void Reverse()
    {
      // Only the order changes, so no hooks are called.
      base.Reverse();
    }

    /// <summary>
    /// Reverses the order of the elements in the specified range.
    /// </summary>
    /// <param name="index">The zero-based starting index of the range to reverse.</param>
    /// <param name="count">The number of elements in the range to reverse.</param>
    public virtual new void Reverse(int index, int count)
    {
      // Reverses only index to index + count - 1: on [a, b, c, d], Reverse(1, 2) gives [a, c, b,
      // d].
      base.Reverse(index, count);
    }

    #endregion

    #region Sort

    /// <summary>
    /// Sorts the elements in the entire <see cref="CList&lt;T&gt;"/> using the default comparer.
    /// </summary>
    public virtual new void Sort()
    {
      // The sort is unstable, so equal elements may swap places, and it throws
      // InvalidOperationException if T has no default comparer.
      base.Sort();
    }

    /// <summary>
    /// Sorts the elements in the entire <see cref="CList&lt;T&gt;"/> using the specified <see cref="Comparison&lt;T&gt;"/>.
    /// </summary>
    /// <param name="comparison">The <see cref="Comparison&lt;T&gt;"/> to use when comparing elements.</param>
    public virtual new void Sort(Comparison<T> comparison)
    {
      // comparison returns a negative, zero or positive number like CompareTo; an inconsistent
      // comparison can make List<T> throw.
      base.Sort(comparison);
    }

    /// <summary>
    /// Sorts the elements in the entire <see cref="CList&lt;T&gt;"/> using the specified comparer.
    /// </summary>
    /// <param name="comparer">The IComparer&lt;T&gt; implementation to use when comparing elements, or null to use the default comparer Default.</param>
    public virtual new void Sort(IComparer<T> comparer)
    {
      base.Sort(comparer);
    }

    /// <summary>
    /// Sorts the elements in a range of elements in <see cref="CList&lt;T&gt;"/> using the specified comparer.
    /// </summary>
    /// <param name="index">The zero-based starting index of the range to sort.</param>
    /// <param name="count">The length of the range to sort.</param>
    /// <param name="comparer">The IComparer implementation to use when comparing elements, or null to use the default comparer Default.</param>
    public virtual new void Sort(int index, int count, IComparer<T> comparer)
    {
      // Sorts only the given range and leaves the elements outside it in place.
      base.Sort(index, count, comparer);
    }

    #endregion

    #region ToArray

    /// <summary>
    /// Copies the elements of the <see cref="CList&lt;T&gt;"/> to a new array.
    /// </summary>
    /// <returns>An array containing copies of the elements of the <see cref="CList&lt;T&gt;"/>.</returns>
    public virtual new T[] ToArray()
    {
      // Returns a new array of Count elements; reference-type elements are shared with the list.
      return base.ToArray();
    }

    #endregion

    #region TrimExcess

    /// <summary>
    /// Sets the capacity to the actual number of elements in the <see cref="CList&lt;T&gt;"/>, if that number is less than a threshold value.
    /// </summary>
    public virtual new void TrimExcess()
    {
      // Only the capacity can change; the contents and Count stay the same.
      base.TrimExcess();
    }

    #endregion

    #region TrueForAll

    /// <summary>
    /// Determines whether every element in the <see cref="CList&lt;T&gt;"/> matches the conditions defined by the specified predicate.
    /// </summary>
    /// <param name="match">The <see cref="Predicate&lt;T&gt;"/> delegate that defines the conditions to check against the elements.</param>
    /// <returns>True if every element in the <see cref="CList&lt;T&gt;"/> matches the conditions defined by the specified predicate; otherwise, false. If the list has no elements, the return value is true.</returns>
    public virtual new bool TrueForAll(Predicate<T> match)
    {
      return base.TrueForAll(match);
    }

    #endregion

    #endregion
  }
}
