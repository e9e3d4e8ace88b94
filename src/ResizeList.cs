/*
 * Grows or shrinks a List to a requested item count. OnExecute reads the list and the size and
 * passes both to the static Execute, which appends items one at a time or removes them from the
 * end.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sets the size (number of items) in the specified List.")]
    [Help("es", "Establece el tamaño (número de elementos) de la lista (List) especificada.")]
    public sealed class ResizeList : ListAction
    {
        [SerializeField] private int _size = 0;
        [SerializeField] private Variable _sizeVar = null;

        public int size
        {
            // The size comes from _sizeVar.GetValue, which is given _size as its argument.
            get { return _sizeVar.GetValue(_size); }
        }

        protected override void OnExecute()
        {
            ResizeList.Execute(this.GetList(), this.size);
        }

        public static void Execute(List list, int size)
        {
            if (list == null)
            {
                return;
            }

            // dif is the count to add when positive or remove when negative; for example, size 5
            // on a 3-item list gives 2 additions, and size 1 gives 2 removals.
            int dif = size - list.Count;
            if (dif > 0) // More space is needed.
            {
                for (int i = 0; i < dif; i++)
                {
                    list.AddItem();
                }
            }
            else if (dif < 0) // Space can be reduced
            {
                dif = -dif;
                for (int i = 0; i < dif; i++)
                {
                    list.RemoveValueAt(list.Count - 1);
                    // This stops once the list is empty, so a negative size just empties the list
                    // instead of removing past index 0.
                    if (list.Count == 0)
                    {
                        return;
                    }
                }
            }
        }
    }
}
