/*
 * Event data that carries a single value of any type through the settable Entity property.
 */
using System;

namespace ZalteVex.Zenvarel.Service
{
    public class ZenvarelEventArgs<T> : EventArgs
    {
        private T entity;

        public T Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        public ZenvarelEventArgs(T entity)
        {
            this.Entity = entity;
        }
    }
}
