/*
 * Serializes the models with Json.NET into one fixed file name per kind, in a WearCalc folder
 * under local application data, and reads them back. The Store methods write synchronously and
 * return an already completed task, so awaiting them adds no asynchrony. Each write replaces the
 * whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SELROZA.WearCalc.Models;

namespace SELROZA.WearCalc.Extensions
{
    /// <summary>
    /// Keeps the user, the approved terms and the saved calculations as JSON files in the app's
    /// local data folder. A missing file reads as null (an empty list for calculations).
    /// </summary>
    public static class DeviceStore
    {
        private static string PathOf(string name)
        {
            // SpecialFolderOption.Create and CreateDirectory make sure the folder exists on every
            // call, so the first write on a fresh install finds its directory.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "WearCalc");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        private static Task Store(string name, object value)
        {
            File.WriteAllText(PathOf(name), JsonConvert.SerializeObject(value));
            return Task.CompletedTask;
        }

        private static T Load<T>(string name)
        {
            var path = PathOf(name);
            // A file holding invalid JSON makes DeserializeObject throw instead of returning the
            // default.
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : default(T);
        }

        public static Task StoreUserToDevice(this User user)
        {
            return Store("user.json", user);
        }

        public static Task StoreTermsToDevice(this Terms terms)
        {
            return Store("terms.json", terms);
        }

        public static Task StoreCalculationsToDevice(this List<Calculation> calculations)
        {
            return Store("calculations.json", calculations);
        }

        public static User LoadUser()
        {
            return Load<User>("user.json");
        }

        public static Terms LoadTerms()
        {
            return Load<Terms>("terms.json");
        }

        public static List<Calculation> LoadCalculations()
        {
            // The fallback also covers a file holding the JSON literal null, so callers can add to
            // the result without a null check.
            return Load<List<Calculation>>("calculations.json") ?? new List<Calculation>();
        }
    }
}
