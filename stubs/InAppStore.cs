// Stand-in for the in-app store: purchases go unpaid unless a test sets AnswersPaid.
using System;
using UnityEngine;

namespace Stores
{
    public static class InAppStore
    {
        // Set only by a test's own code; nothing in the program sets it.
        public static bool AnswersPaid = false;

        public static void Buy(string productId, Action onPaid, Action onUnpaid)
        {
            Debug.Log("[InAppStore] buy " + productId + ": " + (AnswersPaid ? "paid" : "unpaid"));
            Action answer = AnswersPaid ? onPaid : onUnpaid;
            if (answer != null)
            {
                answer();
            }
        }
    }
}
