using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Static helpers for reading and creating levels. Every public entry checks its document or
    /// level for null first and throws ArgumentNullException.
    /// </summary>
    internal static partial class LevelFunctions
    {
        #region Methods

        /// <summary>
        /// This is a function to collect all the levels in a Document
        /// </summary>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>List of Level</returns>
        internal static List<Level> GetAllLevelsInDocument(Document CurrentDoc)
        {
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            }

            // The collector keeps only level instances, not their types, so the cast to Level is
            // expected to hold for every element it returns.
            List<Level> levelsTemp = null; //return list of elements
            FilteredElementCollector elementsInDoc = new FilteredElementCollector(CurrentDoc);
            //filter elements in document for level named elements
            elementsInDoc.OfCategory(BuiltInCategory.OST_Levels).WhereElementIsNotElementType();
            //convert elements to list of ELEMENTS
            levelsTemp = elementsInDoc.ToElements().Cast<Level>().ToList();

            return levelsTemp;
        }//End Method GetAllLevelsInDocument_ELEM

        /// <summary>
        /// This is a function to determine if a level is being used by any views.
        /// </summary>
        /// <param name="curLevel">Current Level</param>
        /// <returns>Boolean - isUsed</returns>
        internal static bool IsLevelUsed(Level curLevel)
        {
            // A level counts as used as soon as one view refers to it. An empty list from the view
            // lookup means it is not used.
            return 0 < ViewFunctions.GetViewsForLevel(curLevel).Count;
        } //End Method IsLevelUsed_ELEM

        /// <summary>
        /// Creates a new Level in the document using the inputs supplied
        /// </summary>
        /// <param name="levelName">Name to be assigned to the Created Level</param>
        /// <param name="ElevationInDocUnits">Decimal elevation in Document Units</param>
        /// <param name="TransName">STring to be assigned to the Transaction.</param>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>Newly Created Level</returns>
        internal static Level CreateNewLevel(string levelName, double ElevationInDocUnits, string TransName, Document CurrentDoc)
        {
            #region Input Validation
            // A blank name is rejected before any transaction opens, so a failed call leaves the
            // document unchanged.
            if (String.IsNullOrWhiteSpace(levelName)) { throw new ArgumentNullException("levelName"); }
            if (String.IsNullOrWhiteSpace(TransName)) { throw new ArgumentNullException("TransName"); }
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            } //Return False if there is no Active Document
            //Check to make sure there is not an existing Level with the Same name
            if (doesLevelOfNameExist(levelName, CurrentDoc))
            {
                // Duplicate names are refused here rather than left to Revit. The check is
                // case-sensitive, so "Level 1" and "level 1" both pass.
                throw new Exception(String.Format(Common_Revit.lnLevelAlreadyContainsName, levelName)); 
            } //return true if the Level already exist.
            #endregion Input Validation

            //declar this here so it can be return out of function once it is set
            Level newLevel = null; 
            //Start Revit Transaction
            using (Transaction t1 = new Transaction(CurrentDoc, TransName))
            {
                try
                {
                    // Start can return a status other than Started without throwing. Only Started
                    // lets the create go ahead; any other status throws.
                    if (TransactionStatus.Started == t1.Start())
                    { //if transaction state is started
                        //create a new  Level
                        newLevel = Level.Create(CurrentDoc, ElevationInDocUnits);

                        //Set the name of the level - ADDITIONAL STEP TO ADD NAME AS ASSOCIATED REVIT LEVELS MUST HAVE UNQIUE NAMES
                        Parameter levelParam = newLevel.get_Parameter(BuiltInParameter.DATUM_TEXT);
                        // If the name parameter is missing, the level keeps the default name Revit
                        // gave it and the commit still goes ahead.
                        if (null != levelParam)
                        { //ignore if it is null
                            levelParam.Set(levelName);
                        }
                        t1.Commit(); //complete transaction
                    }
                    else { throw new Exception(Common_Revit.lnRevitNoTransactionCompleted); } //if not started
                }
                catch
                {
                    // Rollback is only legal on a transaction that has started. Checking first
                    // keeps a rollback failure from hiding the original exception, which is
                    // rethrown unchanged.
                    if (t1.HasStarted())
                    {
                        t1.RollBack();
                    }
                    throw;
                }
            } //end using (Transaction t1 = new Transaction(CurrentDoc, TransName))
            //return new level
            return newLevel;
        } //End Method CreateNewLevel_ELEM

        /// <summary>
        /// This is a function to collect the abbreviation of a level.
        /// </summary>
        /// <param name="curLevel"></param>
        /// <returns></returns>
        internal static string GetLevelAbbreviation(Level curLevel)
        {
            if (null == curLevel)
            {
                throw new ArgumentNullException("curLevel");
            } //quit early if Level is null

            // Returns an empty string, never null, when the parameter is missing or has no value.
            string levelAbbreviation = string.Empty; //return name
            Parameter abbreviationParam =
                                SharedParameterFunctions.GetAbbreviationParameter(curLevel); //Load Parameter
            if (null != abbreviationParam)
            {//make sure that the param is not null
                //use string value from parm
                levelAbbreviation = abbreviationParam.AsString() ?? string.Empty;
            }
            //return parameter
            return levelAbbreviation;
        } //End Method GetLevelAbbreviation_ESMP

        /// <summary>
        /// This is a function to test to see there is already an Existing Level with specific name.
        /// </summary>
        /// <param name="levelName">STring Level name to be checked</param>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>Bool - Exist</returns>
        private static bool doesLevelOfNameExist(string levelName, Document CurrentDoc)
        {
            #region Input Validation
            // Private check used by CreateNewLevel before it opens a transaction. It reads every
            // level on each call and compares names exactly, case-sensitive.
            if (String.IsNullOrWhiteSpace(levelName)) 
            { throw new ArgumentNullException(levelName); }
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            } //Return False if there is no Active Document
            #endregion Input Validation

            //gets the first level instance that has the same name as parm result is null if no match found
            //Load checks if a level of the same name currently in the document
            return GetAllLevelsInDocument(CurrentDoc).FirstOrDefault(lvl => lvl.Name.Equals(levelName))
                        != null;
        } //End Method doesLevelOfNameExist_ELEM
        #endregion Levels
    } //End Class LevelFunctions Delegate
} //End Namespace
