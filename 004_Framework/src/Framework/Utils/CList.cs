/*
 * Extends the generic list by re-declaring every standard member as virtual with new, so
 * subclasses can change lookup, insertion and removal; CStringList, for one, overrides IndexOf and
 * Contains. List<T> has no virtual members, so these re-declarations only apply through a CList
 * reference or through the generic list interfaces; the class lists those interfaces again so
 * their calls map here. Code holding a List<T> reference calls the base members directly. The
 * set-style helpers are built on the virtual Contains, IndexOf, Add and Insert, so an override
 * changes them too. Removal calls the OnClear or OnRemove hook before the base list changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Framework.Utils
{
    /// <summary>
    /// Die Framework basierende Erweiterung der Klasse System.Collections.Generic.List.
    /// </summary>
    /// <typeparam name="T">Der verwendete Type.</typeparam>
    [TypeConverter(typeof(CUniversalCollectionTypeConverter))]
    public class CList<T> : List<T>, IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable, IList, ICollection
    {
        #region Constructors
        /// <summary>
        /// Constructors pass straight to List&lt;T&gt;; the copying constructor adds its collection
        /// through the base list, not through the virtual Add, so an override of Add does not see
        /// those items.
        /// </summary>
        public CList() : base() { }
        public CList(IEnumerable<T> collection) : base(collection) { }
        public CList(int capacity) : base(capacity) { }
        #endregion

        #region Events
        /// <summary>
        /// Wird aufgerufen bevor die Liste gelöscht wird.
        /// </summary>
        protected virtual void OnClear() { }
        /// <summary>
        /// Wird aufgerufen bevor etwas aus der Liste entfernt wird.
        /// </summary>
        /// <param name="item">Das zu entfernende Item.</param>
        protected virtual void OnRemove(T item) { }
        #endregion

        #region Properties
        /// <summary>
        /// Gibt die Anzahl der Elemente an.
        /// </summary>
        public virtual new int Count { get { return base.Count; } }
        /// <summary>
        /// Holt-Setzt das Element mit dem angegebenen Index.
        /// </summary>
        public virtual new T this[int index]
        {
            // Index reads and writes are virtual so a subclass can intercept them; RemoveAt and
            // RemoveRange read through this indexer to get the items they pass to OnRemove.
            get
            { 
                return base[index];
            }

            // Replacing an element does not call OnRemove for the old value; an index outside
            // 0..Count-1 throws ArgumentOutOfRangeException from the base list.
            set
            {
                base[index] = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fügt ein Objekt am Ende der List hinzu.
        /// </summary>
        /// <param name="item">Das zu hinzufügende Item.</param>
        public virtual new void Add(T item)
        {
            // AddAndReturn, AddIfNotContains and AddRangeIfNotContains all add through this
            // method, so overriding it covers them; AddRange and the base constructors go to
            // List<T> directly.
            base.Add(item);
        }
        
        /// <summary>
        /// Fügt ein Objekt am Ende der List hinzu und gibt es zurück.
        /// </summary>
        /// <param name="item">Das zu hinzufügende Item.</param>
        public T AddAndReturn(T item)
        {
            // Returns the same reference it was given, so a caller can add an item and keep it in
            // one expression.
            Add(item);
            return item;
        }

        /// <summary>
        /// Fügt es nur hinzu falls sie nicht schon in der Liste enthalten ist.
        /// </summary>
        /// <param name="item">Das zu hinzufügende Item.</param>
        /// <returns>Gibt True falls das Element eingefügt wurde, ansonsten False.</returns>
        public virtual bool AddIfNotContains(T item)
        {
            // Duplicates are detected with the virtual Contains, so a subclass decides what counts
            // as equal; in a case-insensitive CStringList holding "Fan", adding "FAN" returns
            // false and leaves the list unchanged.
            if (Contains(item)) return false;
            Add(item);
            return true;
        }
        
        /// <summary>
        /// Fügt die Elemente aus den angegebenen Auflistungen am Ende der List hinzu.
        /// </summary>
        /// <param name="collection">Die zu hinzufügende Auflistung.</param>
        public virtual new void AddRange(IEnumerable<T> collection)
        {
            // Appends through the base list in one step, with no duplicate check and no call to
            // the virtual Add for each item.
            base.AddRange(collection);
        }
        
        /// <summary>
        /// Fügt die Elemente aus den angegebenen Auflistungen am Ende der List hinzu falls sie noch nicht enthalten sind.
        /// </summary>
        /// <param name="collection">Die zu hinzufügende Auflistung.</param>
        public virtual void AddRangeIfNotContains(IEnumerable<T> collection)
        {
            // Items go through AddIfNotContains one at a time, so duplicates inside the input are
            // dropped as well: adding {a, a, b} to an empty list leaves {a, b}. Each item costs a
            // linear Contains scan.
            foreach (T item in collection)
                AddIfNotContains(item);
        }

        /// <summary>
        /// Fügt bei dem angegebenen Index ein neues Element hinzu.
        /// </summary>
        /// <param name="index">Der zu verwendende Index.</param>
        /// <param name="item">Das zu hinzufügende Element.</param>
        public virtual new void Insert(int index, T item)
        {
            // Valid positions are 0..Count; inserting at Count appends.
            base.Insert(index, item);
        }
        
        /// <summary>
        /// Fügt bei dem angegebenen Index ein neues Element hinzu falls es nicht schon enthalten ist.
        /// </summary>
        /// <param name="index">Der zu verwendende Index.</param>
        /// <param name="item">Das zu hinzufügende Element.</param>
        /// <returns>Gibt True falls das Element eingefügt wurde, ansonsten False.</returns>
        public virtual bool InsertIfNotContains(int index, T item)
        {
            // Uses the virtual Contains and Insert, so both the check and the insertion follow
            // subclass overrides; nothing moves when the item is already present.
            if (Contains(item)) return false;
            Insert(index, item);
            return true;
        }

        /// <summary>
        /// Fügt die Elemente der angegebenen Auflistung an der gewählten Stelle ein.
        /// </summary>
        /// <param name="index">Der zu verwendende Index.</param>
        /// <param name="collection">Die hinzufüge Auflistung.</param>
        public virtual new void InsertRange(int index, IEnumerable<T> collection)
        {
            // Inserts all items as one block at index, keeping their input order, with no
            // duplicate check.
            base.InsertRange(index, collection); 
        }

        /// <summary>
        /// Fügt die Elemente ab der Angegebenen Postion hinzu falls sie noch nicht in der Liste enthalten sind.
        /// </summary>
        /// <param name="index">Der zu verwendende Index.</param>
        /// <param name="collection">Die hinzufüge Auflistung.</param>
        public virtual void InsertRangeIfNotContains(int index, IEnumerable<T> collection)
        {
            // The position moves on once for every input item, whether that item was inserted or
            // not, so a skipped item still takes up a slot: inserting {a, x, b} at 0 into {x, y}
            // gives {a, x, b, y}.
            foreach (T item in collection)
                InsertIfNotContains(index++, item);
        }

        /// <summary>
        /// Gibt diese List als ReadOnlyCollection zurück.
        /// </summary>
        /// <returns>Die List als ReadOnlyCollection.</returns>
        public virtual new ReadOnlyCollection<T> AsReadOnly()
        {
            // Returns a read-only wrapper over this list, not a copy, so later changes show
            // through it; the wrapper reads through the IList<T> interface, which maps to this
            // class's virtual members.
            return base.AsReadOnly();
        }

        /// <summary>
        /// Durchsucht diese List nach einem Bestimmten Element unter Verwendung der Standardvergleichsfunktion.
        /// </summary>
        /// <param name="item">Das zu suchende Element.</param>
        /// <returns>Gibt den nullbasierenden Index des gesuchten Elements in der eindimensionalen List zurück.</returns>
        public virtual new int BinarySearch(T item)
        {
            // Binary search assumes the list is already sorted by the same comparer. When the item
            // is missing it returns the bitwise complement of the insertion point, so searching
            // for 4 in {1, 3, 5} returns ~2, which is -3.
            return base.BinarySearch(item);
        }
        
        /// <summary>
        /// Durchsucht diese List nach einem Bestimmten Element unter Verwendung des angegebenen Vergleichsfunktion.
        /// </summary>
        /// <param name="item">Das zu suchende Element.</param>
        /// <param name="comparer">Für jeden Vergleich zu verwendende IComparer Implementierung oder null zur Verwendung des Standardvergleichsfunktion.</param>
        /// <returns>Gibt den nullbasierenden Index des gesuchten Elements in der eindimensionalen List zurück.</returns>
        public virtual new int BinarySearch(T item, IComparer<T> comparer)
        {
            // A null comparer falls back to Comparer<T>.Default; the list must be sorted by the
            // comparer that is passed.
            return base.BinarySearch(item, comparer);
        }

        /// <summary>
        /// Durchsucht diese List nach einem Bestimmten Element unter Verwendung des angegebenen Vergleichsfunktion.
        /// </summary>
        /// <param name="index">Startindex des Bereichs.</param>
        /// <param name="count">Länge des Bereichs.</param>
        /// <param name="item">Das zu suchende Element.</param>
        /// <param name="comparer">Für jeden Vergleich zu verwendende IComparer Implementierung oder null zur Verwendung des Standardvergleichsfunktion.</param>
        /// <returns>Gibt den nullbasierenden Index des gesuchten Elements in der eindimensionalen List zurück.</returns>
        public virtual new int BinarySearch(int index, int count, T item, IComparer<T> comparer)
        {
            // Searches only positions index..index+count-1, which must be sorted; a negative
            // result is the complement of the insertion point counted in the whole list.
            return base.BinarySearch(index, count, item, comparer);
        }
        
        /// <summary>
        /// Löscht sämtliche Elemente aus diese List.
        /// </summary>
        public virtual new void Clear()
        {
            // The hook runs while the items are still present, so an override can still enumerate
            // them; it is called once, not once per item.
            OnClear();
            base.Clear();
        }
        
        /// <summary>
        /// Gibt einen Wert zurück, der angibt, ob ein bestimmtes Element Teil der List ist.
        /// </summary>
        /// <param name="item">Das zu suchende Element.</param>
        /// <returns>Gibt true falls das Element gefunden wurde, ansonsten false zurück.</returns>
        public virtual new bool Contains(T item)
        {
            // Virtual so a subclass can redefine equality; every membership check in this class
            // goes through it. The base version uses EqualityComparer<T>.Default.
            return base.Contains(item);
        }

        /// <summary>
        /// Prüft ob alle Elemente enthalten sind.
        /// </summary>
        /// <param name="items">Die zu überprüfenden Elemente.</param>
        /// <returns>Falls alle Elemente enthalten sind wird true ansonsten false zurück gegeben.</returns>
        public virtual bool Contains(IEnumerable<T> items)
        {
            // Checks each item with the virtual Contains and stops at the first missing one. An
            // empty sequence returns true, and order and repeats are ignored, so {b, b} counts as
            // contained in {a, b}.
            foreach (T item in items)
            {
                if (!Contains(item)) return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft ob eines der Elemente enthalten ist.
        /// </summary>
        /// <param name="items">Die zu überprüfenden Elemente.</param>
        /// <returns>Falls eines der Elemente enthalten ist wird true ansonsten false zurück gegeben.</returns>
        public virtual bool ContainsAny(IEnumerable<T> items)
        {
            // Returns at the first item found; an empty sequence returns false.
            foreach (T item in items)
            {
                if (Contains(item)) return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft ob alle Elemente enthalten sind und in der gleichen Reihenfolge.
        /// </summary>
        /// <param name="items">Die zu überprüfenden Elemente.</param>
        /// <returns>Falls alle Elemente enthalten sind wird true ansonsten false zurück gegeben.</returns>
        public virtual bool ContainsWithSameOrder(IEnumerable<T> items)
        {
            int index = 0;
            foreach (T item in items)
            {
                // Each input item's first index in this list must equal its position in the input,
                // so the items must match the start of this list: for {a, b, c}, {a, b} returns
                // true, {b, c} returns false, and an empty sequence returns true. IndexOf finds
                // the first occurrence, so for a list {a, a} the input {a, a} fails, because the
                // second a is found at 0, not 1.
                if (IndexOf(item) != index) return false;
                index++;
            }
            return true;
        }

        /// <summary>
        /// Gibt alle Elemente zurück die nicht in dieser Liste enthalten sind.
        /// </summary>
        /// <param name="items">Die zu überprüfenden Elemente.</param>
        /// <returns>Gibt alle Elemente zurück die nicht in dieser Liste enthalten sind.</returns>
        public virtual IEnumerable<T> GetNotContainedItems(IEnumerable<T> items)
        {
            // Collects into a new list in input order and keeps repeats, so a missing item given
            // twice appears twice; an empty input gives an empty result.
            List<T> result = new List<T>();
            foreach (T item in items)
            {
                if (!Contains(item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Wandelt die Elemente der List mit dem angegebenen Delegate in Objekte eines anderen Types um.
        /// </summary>
        /// <typeparam name="TOutput">Der zu verwendende Type.</typeparam>
        /// <param name="converter">Der zu verwendende Konvertierungsdelegat.</param>
        /// <returns>Die neue Liste.</returns>
        public virtual new List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter)
        {
            // Creates a plain List<TOutput>, not a CList, with one converted element per item in
            // the same order.
            return base.ConvertAll(converter);
        }

        /// <summary>
        /// Kopiert die gesamte List in ein kompatibles, eindimensionales List.
        /// </summary>
        /// <param name="array">Ein eindimensionales List, das das Ziel der aus List kopierten Elemente angibt.</param>
        public virtual new void CopyTo(T[] array)
        {
            // The array must have room for Count elements from index 0, or ArgumentException is
            // thrown.
            base.CopyTo(array);
        }
        
        /// <summary>
        /// Kopiert die gesamte List in ein kompatibles, eindimensionales List.
        /// </summary>
        /// <param name="array">Ein eindimensionales List, das das Ziel der aus List kopierten Elemente angibt.</param>
        /// <param name="arrayIndex">Der nullbasierende Index im Zieslist, bei dem das Kopieren beginnt.</param>
        public virtual new void CopyTo(T[] array, int arrayIndex)
        {
            // Copies all elements starting at arrayIndex; the array's length minus arrayIndex must
            // be at least Count.
            base.CopyTo(array, arrayIndex);
        }
        
        /// <summary>
        /// Kopiert die gesamte List in ein kompatibles, eindimensionales List.
        /// </summary>
        /// <param name="index">Der nullbasierende Index in der List, an dem das Kopieren beginnt.</param>
        /// <param name="array">Gibt ein eindimensionales List zurück, das der Zielspeicherort der aus List kopierten Elemente ist.</param>
        /// <param name="arrayIndex">Der nullbasierende Index in array, an dem das Kopieren beginnt.</param>
        /// <param name="count">Anzahl der zu kopierenden Elemente.</param>
        public virtual new void CopyTo(int index, T[] array, int arrayIndex, int count)
        {
            // Copies count elements starting at index in this list to arrayIndex in the array;
            // both ranges must fit.
            base.CopyTo(index, array, arrayIndex, count);
        }

         /// <summary>
        /// Bestimmt, ob die List Elemente enthält, die den Bedingungen des spezifizierten Prädikats entsprechen.
        /// </summary>
        /// <param name="match">Der Delegat, der die zu suchenden Elemente definiert.</param>
        /// <returns>Gibt true falls das Element gefunden wurde, ansonsten false zurück.</returns>
        public virtual new bool Exists(Predicate<T> match)
        {
            // Stops at the first match; an empty list returns false.
            return base.Exists(match);
        }

        /// <summary>
        /// Sucht ein Element, das die Bedingungen spezifiziert im definierten Prädikat und gibt das erste Vorkommen innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="match">Der Delegat, der die zu suchenden Elemente definiert.</param>
        /// <returns>Das gefundene Element, falls nicht vorhanden wird der Standard für den Type zurück gegeben.</returns>
        public virtual new T Find(Predicate<T> match)
        {
             // Returns default(T) when nothing matches, which cannot be told apart from a stored
             // default such as null or 0; use FindIndex where that matters.
             return base.Find(match);
        }

        /// <summary>
        /// Ruft alle Elemente ab, die den durch den angegebenen Abgleich-Delegaten definierten Bedingungen entsprechen. 
        /// </summary>
        /// <param name="match">Definiert die Bedingungen des abzurufenden Elements.</param>
        /// <returns>Gibt eine List zurück, welche die Elemente angibt, die mit den Bedingungen im match übereinstimmen.</returns>
        public virtual new List<T> FindAll(Predicate<T> match)
        {
            // Returns a new plain List<T> with the matching elements in list order; the elements
            // themselves are shared, not copied.
            return base.FindAll(match);
        }

        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des ersten Vorkommens innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des ersten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindIndex(Predicate<T> match)
        {
            return base.FindIndex(match);
        }      
        
        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des ersten Vorkommens innerhalb des Bereich von Elementen in der List zurück, das sich vom angegebenen Index aus bis zum letzten Element erstreckt. 
        /// </summary>
        /// <param name="startIndex">Der nullbasierende Suchstartindex.</param>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des ersten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindIndex(int startIndex, Predicate<T> match)
        {
            // Searches from startIndex to the end; a startIndex equal to Count is allowed and
            // returns -1.
            return base.FindIndex(startIndex, match);
        }
        
        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des ersten Vorkommens innerhalb des Bereich von Elementen in der List zurück, der die angegebene Anzahl von Elementen enthält.
        /// </summary>
        /// <param name="startIndex">Der nullbasierende Suchstartindex.</param>
        /// <param name="count">Die Anzahl der zu durchsuchenden Elemente.</param>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des ersten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindIndex(int startIndex, int count, Predicate<T> match)
        {
            // Searches count elements beginning at startIndex, i.e. positions
            // startIndex..startIndex+count-1.
            return base.FindIndex(startIndex, count, match);
        }
        
        /// <summary>
        /// Sucht ein Element, das die Bedingungen spezifiziert im definierten Prädikat und gibt das letzte Vorkommen innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="match">Der Delegat, der die zu suchenden Elemente definiert.</param>
        /// <returns>Das gefundene Element, falls nicht vorhanden wird der Standard für den Type zurück gegeben.</returns>
        public virtual new T FindLast(Predicate<T> match)
        {
            // Scans from the end, so when several elements match, the one with the highest index
            // is returned; default(T) when none matches.
            return base.FindLast(match);
        }

        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des letzten Vorkommens innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des letzten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindLastIndex(Predicate<T> match)
        {
            return base.FindLastIndex(match);
        }

        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des letzten Vorkommens innerhalb des Bereich von Elementen in der List zurück, das erste Element bis zum angegebenen Index enthält.
        /// </summary>
        /// <param name="startIndex">Der nullbasierende Suchstartindex.</param>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des letzten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindLastIndex(int startIndex, Predicate<T> match)
        {
            // Searches backward from startIndex down to index 0, so in a list of 6 a startIndex of
            // 3 examines positions 3, 2, 1 and 0.
            return base.FindLastIndex(startIndex, match);
        }

        /// <summary>
        /// Sucht die zu spezifizierenden Bedingungen, die durch den angegebenen Abgleich-Delegaten definiert sind, und gibt den nullbasierenden Index des letzten Vorkommens innerhalb des Bereich von Elementen in der List zurück, der die angegebene Anzahl von Elementen enthält und vor einem angegebenen Index endet.
        /// </summary>
        /// <param name="startIndex">Der nullbasierende Suchstartindex.</param>
        /// <param name="count">Die Anzahl der zu durchsuchenden Elemente.</param>
        /// <param name="match">Definiert die Bedingungen des zu suchenden Element.</param>
        /// <returns>nullbasierende Index des letzten Vorkommens eines Elements, das die Bedingungen im definierten match erfüllt, falls es vorhanden ist; andernfalls -1.</returns>
        public virtual new int FindLastIndex(int startIndex, int count, Predicate<T> match)
        {
            // Searches backward over count elements ending at startIndex: startIndex 4 with count
            // 3 examines positions 4, 3 and 2.
            return base.FindLastIndex(startIndex, count, match);
        }

        /// <summary>
        /// Führt die angegebene Aktion für jedes Element in der List aus.
        /// </summary>
        /// <param name="action">Der Delegat, der für jedes Element in der List aufgerufen wird.</param>
        public virtual new void ForEach(Action<T> action)
        {
            // Calls the action for each element in order; changing the list inside the action
            // makes List<T> throw InvalidOperationException.
            base.ForEach(action);
        }

        /// <summary>
        /// Gibt eine Enumeration zurück, die die List durchläuft.
        /// </summary>
        /// <returns>Ein List.Enumerator für die List.</returns>
        public virtual new IEnumerator<T> GetEnumerator()
        {
            // Returns the base struct enumerator boxed as IEnumerator<T>, so a foreach over a
            // CList allocates it; changing the list during enumeration still throws
            // InvalidOperationException on the next MoveNext. The non-generic GetEnumerator below
            // calls this virtual method, so an override covers both.
            return base.GetEnumerator();
        }

        /// <summary>
        /// Gibt einen Enumerator zurück, der die Auflistung durchläuft.
        /// </summary>
        /// <returns>IEnumerator, das zum Durchlaufen des Enumerators für das Object verwendet werden kann.</returns>
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>
        /// Erstellt eine flache Kopie eines Bereiches von Elementen in der List.
        /// </summary>
        /// <param name="index">Der List nullbasierende Startindex.</param>
        /// <param name="count">Die Anzahl der zu kopierenden Elemente.</param>
        /// <returns>Der kopierte Bereich der Elemente.</returns>
        public virtual new List<T> GetRange(int index, int count)
        {
            // Returns a new plain List<T> holding a shallow copy of the range; index plus count
            // must not exceed Count.
            return base.GetRange(index, count);
        }
     
        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index seines ersten Vorkommens innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <returns>Der nullbasierende Index des ersten Vorkommens des Element innerhalb der gesamten List, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int IndexOf(T item)
        {
            // The base search uses EqualityComparer<T>.Default and returns the first match or -1;
            // CStringList overrides only this overload, and ContainsWithSameOrder depends on it.
            return base.IndexOf(item);
        }

        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index des ersten Vorkommens innerhalb des Bereich von Elementen in der List zurück, das sich vom angegebenen Index aus bis zum letzten Element erstreckt. 
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <param name="index">Der nullbasierende Suchstartindex.</param>
        /// <returns>Der nullbasierende Index des ersten Vorkommens des Element innerhalb des Bereich von Elementen in der List, das sich vom angegebenen Index aus bis zum letzten Element erstreckt, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int IndexOf(T item, int index)
        {
            // Searches from index to the end; this overload does not go through the
            // single-argument IndexOf, so overriding that one does not change it.
            return base.IndexOf(item, index);
        }

        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index des ersten Vorkommens innerhalb des Bereich von Elementen in der List zurück, der die angegebene Anzahl von Elementen enthält, ab dem angegebenen Index.  
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <param name="index">Der nullbasierende Suchstartindex.</param>
        /// <param name="count">Die Anzahl der zu durchsuchenden Elemente.</param>
        /// <returns>Der nullbasierende Index des ersten Vorkommens des Element innerhalb des Bereich von Elementen in der List, der die angegebene Anzahl von Elementen enthält, ab dem angegebenen Index, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int IndexOf(T item, int index, int count)
        {
            // Searches count elements from index onward: index 2 with count 3 checks positions 2,
            // 3 and 4.
            return base.IndexOf(item, index, count);
        }

        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index seines letzten Vorkommens innerhalb der gesamten List zurück.
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <returns>Der nullbasierende Index des letzten Vorkommens des Elements innerhalb der gesamten List, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int LastIndexOf(T item)
        {
            // Scans backward from the last element and returns the highest matching index, or -1.
            return base.LastIndexOf(item);
        }

        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index des letzten Vorkommens innerhalb des Bereich von Elementen in der List zurück, das die ersten Element bis zum angegebenen Index enthält. 
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <param name="index">Der nullbasierende Suchstartindex.</param>
        /// <returns>Der nullbasierende Index des letzten Vorkommens des Elements innerhalb des Bereich von Elementen in der List, das die ersten Element bis zum angegebenen Index enthält, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int LastIndexOf(T item, int index)
        {
            // Searches backward from index to the start, so index 0 checks only the first element.
            return base.LastIndexOf(item, index);
        }

        /// <summary>
        /// Durchsucht die List nach einem Bestimmten Element und gibt den nullbasierenden Index des letzten Vorkommens innerhalb des Bereich von Elementen in der List zurück, der die angegebene Anzahl von Elementen enthält und vor dem angegebenen Index endet. 
        /// </summary>
        /// <param name="item">Das zu suchende Element im List.</param>
        /// <param name="index">Der nullbasierende Suchstartindex.</param>
        /// <param name="count">Die Anzahl der zu durchsuchenden Elemente.</param>
        /// <returns>Der nullbasierende Index des letzten Vorkommens des Elements innerhalb des Bereich von Elementen in der List, der die angegebene Anzahl von Elementen enthält und vor dem angegebenen Index endet, falls es gefunden wird; andernfalls -1.</returns>
        public virtual new int LastIndexOf(T item, int index, int count)
        {
            // Searches backward over count elements ending at index: index 5 with count 2 checks
            // positions 5 and 4.
            return base.LastIndexOf(item, index, count);
        }

        /// <summary>
        /// Entfernt die erste Instanz eines spezifischen Objekts aus der List.
        /// </summary>
        /// <param name="item">Das zu löschende Element.</param>
        /// <returns>Gibt true falls das Element entfernt wurde, ansonsten false zurück.</returns>
        public virtual new bool Remove(T item)
        {
            // The hook receives the requested item before removal and runs even when the item is
            // not in the list; the return value of base.Remove tells whether anything was removed.
            OnRemove(item);
            // The base removal finds the first match with EqualityComparer<T>.Default, not with
            // the virtual IndexOf or Contains.
            return base.Remove(item);
        }
        
        /// <summary>
        /// Entfernt die List-Element am angegebenen Index.
        /// </summary>
        /// <param name="index">Der Index des zu löschenden Element.</param>
        public virtual new void RemoveAt(int index)
        {
            // Reads the element through the virtual indexer first, so an invalid index throws
            // ArgumentOutOfRangeException before the hook runs or anything is removed.
            OnRemove(this[index]);
            base.RemoveAt(index);
        }

        /// <summary>
        /// Entfernt einen Bereich von Elementen aus der List.
        /// </summary>
        /// <param name="index">Der Anfangsindex des zu löschenden Elementbereichs.</param>
        /// <param name="count">Die Anzahl der zu entfernenden Elemente.</param>
        public virtual new void RemoveRange(int index, int count)
        {
            // Passes every element of the range to the hook, in order, before the base removes
            // them all in one step: index 2 with count 3 passes the elements at 2, 3 and 4, and
            // count 0 calls no hook.
            for (int i = 0; i < count; i++)
                OnRemove(this[index + i]);
            base.RemoveRange(index, count);
        }

        /// <summary>
        /// Kehrt die Reihenfolge der Elemente in der gesamten List um.
        /// </summary>
        public virtual new void Reverse()
        {
             // Reverses in place; no hook is called because nothing is added or removed.
             base.Reverse();
        }

        /// <summary>
        /// Kehrt die Reihenfolge der Elemente im angegebenen Bereich um.
        /// </summary>
        /// <param name="index">Der nullbasierende Index, bei dem war die Reihenfolge umgekehrt wird.</param>
        /// <param name="count">Die Anzahl der umzukehrende Elemente.</param>
        public virtual new void Reverse(int index, int count)
        {
            // Reverses only positions index..index+count-1, e.g. index 1 with count 3 turns {a, b,
            // c, d, e} into {a, d, c, b, e}.
            base.Reverse(index, count);
        }

        /// <summary>
        /// Sortiert die Elemente in der gesamten List unter Verwendung des Standardvergleichsfunktion.
        /// </summary>
        public virtual new void Sort()
        {
            // Uses Comparer<T>.Default with an unstable sort, so equal elements can change order;
            // an element type with no comparison makes it throw InvalidOperationException.
            base.Sort();
        }

        /// <summary>
        /// Sortiert die Elemente in der gesamten List unter Verwendung des angegebenen Vergleichsfunktion.
        /// </summary>
        /// <param name="comparison">Der zu verwendende Vergleichsfunktion.</param>
        public virtual new void Sort(Comparison<T> comparison)
        {
            // The comparison must return a negative, zero or positive int consistently; this sort
            // is unstable like the other overloads.
            base.Sort(comparison);
        }
        
        /// <summary>
        /// Sortiert die Elemente in der gesamten List unter Verwendung des angegebenen Vergleichsfunktion.
        /// </summary>
        /// <param name="comparer">Für jeden Vergleich zu verwendende IComparer Implementierung oder null zur Verwendung des Standardvergleichsfunktion.</param>
        public virtual new void Sort(IComparer<T> comparer)
        {
            base.Sort(comparer);
        }
        
        /// <summary>
        /// Sortiert die Elemente in einem Bereich von Elementen in der List unter Verwendung des angegebenen Vergleichsfunktion.
        /// </summary>
        /// <param name="index">Der nullbasierende Index des Startpunkts des zu sortierenden Bereich.</param>
        /// <param name="count">Die Länge des zu sortierenden Bereich.</param>
        /// <param name="comparer">Für jeden Vergleich zu verwendende IComparer Implementierung oder null zur Verwendung des Standardvergleichsfunktion.</param>
        public virtual new void Sort(int index, int count, IComparer<T> comparer)
        {
            // Sorts only positions index..index+count-1; elements outside that range keep their
            // places.
            base.Sort(index, count, comparer);
        }

        /// <summary>
        /// Kopiert die Elemente des List in ein neues List.
        /// </summary>
        /// <returns>Ein List, das die Elemente des herkömmlichen List enthält.</returns>
        public virtual new T[] ToArray()
        {
            // Returns a new array copy; changes to it do not affect the list.
            return base.ToArray();
        }

        /// <summary>
        /// Reduziert die Kapazität auf die tatsächliche Zahl der Elemente in der List.
        /// </summary>
        public virtual new void TrimExcess()
        {
            // Lowers the capacity to Count, but List<T> skips this when more than about 90 percent
            // of the capacity is in use.
            base.TrimExcess();
        }

        /// <summary>
        /// Bestimmt, ob sämtliche Elemente von List den Bedingungen des spezifizierten Prädikats entsprechen.
        /// </summary>
        /// <param name="match">Der Delegat, der die Bedingungen auf das Element definiert.</param>
        /// <returns>true falls sämtliche Elemente von List den Bedingungen des Prädikats im match entsprechen, andernfalls false..</returns>
        public virtual new bool TrueForAll(Predicate<T> match)
        {
            // Returns true for an empty list and stops at the first element that fails the
            // predicate.
            return base.TrueForAll(match);
        }
        #endregion
    }
}
