using UnityEngine;

namespace WildWestSaga.ScriptManagers
{
    /// <summary>
    /// Base of every manager in GameManager's managers array. GameManager hands all of them the
    /// one money handler, initialises them, resets them on a town reset and tells them of an
    /// area change.
    /// </summary>
    public class ManagerBase : MonoBehaviour
    {
        protected static MoneyHandler moneyHandler;

        public static void SetMoneyHandler(MoneyHandler handler)
        {
            moneyHandler = handler;
        }

        public virtual void Initialise() {}

        public virtual void Reset(bool withGold) {}

        public virtual void RecalculateArea() {}
    }
}
