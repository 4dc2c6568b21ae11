/*
 * Holds one query's conditions, pager, sorters and two ZmHash payloads, all created non-null by
 * the constructor and replaceable through the setters. BuildSorters and EnsureSorters turn flat
 * name/direction string pairs into sorters, and they differ in how they treat sorters that are
 * already present.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace DataAccess2
{
    class QueryParameters
    {
        internal QueryParameters()
        {
            QueryConditions = new ZmQueryConditionList();
            Pager = new ZmPager();
            Sorters = new ZmSorterList();
            Data = new ZmHash();
            ExtraData = new ZmHash();
        }

        internal ZmQueryConditionList QueryConditions { get; set; }

        internal ZmPager Pager { get; set; }

        internal ZmSorterList Sorters { get; set; }

        public ZmHash Data { get; set; }

        public ZmHash ExtraData { get; set; }

        public ZmHash GetExtraData()
        {
            return ExtraData;
        }

        internal ZmQueryConditionList GetQueryConditions()
        {
            return QueryConditions;
        }

        internal ZmPager GetPager()
        {
            return Pager;
        }

        internal ZmPager GetPagerCopy()
        {
            return Pager;
        }

        /// <summary>
        /// fieldOrders is read as (name, direction) pairs, so its length must be even or
        /// fieldOrders[i + 1] throws. Existing sorters take precedence position by position: with
        /// one stored sorter and {"a","asc","b","desc"}, the result is the stored sorter followed
        /// by a new b/desc sorter. Null or empty input replaces Sorters with an empty list.
        /// </summary>
        internal ZmSorterList BuildSorters(params string[] fieldOrders)
        {
            ZmSorterList list = new ZmSorterList();
            if (fieldOrders != null && fieldOrders.Length != 0)
            {
                for (int i = 0; i < fieldOrders.Length; i += 2)
                {
                    if (Sorters.Count > i / 2)
                    {
                        list.Add(Sorters[i / 2]);
                    }
                    else
                    {
                        ZmSorter sorter = new ZmSorter();
                        sorter.FieldName = fieldOrders[i];
                        sorter.Direction = fieldOrders[i + 1];
                        list.Add(sorter);
                    }
                }
            }
            Sorters = list;
            return list;
        }

        /// <summary>
        /// A non-empty Sorters is returned untouched. Otherwise one sorter per name/direction pair
        /// is appended to the current list object, and with no input the current Sorters comes back
        /// unchanged.
        /// </summary>
        internal ZmSorterList EnsureSorters(params string[] fieldOrders)
        {
            ZmSorterList list = Sorters;
            if (list != null && list.Count > 0)
            {
                return list;
            }
            if (fieldOrders != null && fieldOrders.Length != 0)
            {
                for (int i = 0; i < fieldOrders.Length; i += 2)
                {
                    ZmSorter sorter = new ZmSorter();
                    sorter.FieldName = fieldOrders[i];
                    sorter.Direction = fieldOrders[i + 1];
                    list.Add(sorter);
                }
                Sorters = list;
            }
            return list;
        }
    }
}
