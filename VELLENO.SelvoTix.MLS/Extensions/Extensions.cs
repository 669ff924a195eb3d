/*
 * Adds every pair of toAdd into source in place. A null toAdd throws ArgumentNullException, and a
 * key already present throws ArgumentException after the earlier pairs have been added.
 */
using System;
using System.Collections.Generic;

namespace VELLENO.SelvoTix.MLS.Extensions {
   public static class Extensions {
      public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> toAdd) {
         if (toAdd == null) {
            throw new ArgumentNullException("Collection ist null");
         }
         foreach (var pair in toAdd) {
            if (!source.ContainsKey(pair.Key)) {
               source.Add(pair.Key, pair.Value);
            }
            else {
               throw new ArgumentException("Duplicate Key: " + pair.Key);

            }
         }
      }
   }
}
