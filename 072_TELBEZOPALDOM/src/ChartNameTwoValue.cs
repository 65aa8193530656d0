/*
 * Plain property bags for query results: chart points with names and values, Guid, name and
 * description lists, file paths and project assignment counts. Each class carries the
 * System.ComponentModel.DataAnnotations.Schema NotMapped attribute, so Entity Framework excludes
 * it from the mapped model. The classes have no logic or links to each other, and most add an int
 * TotalRows beside their data.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class ChartNameTwoValue
    {
        public string Name { get; set; }
        public double Value { get; set; }
        /// <summary>
        /// Value is a double and IntValue an int; nothing here links them, so each must be set on
        /// its own.
        /// </summary>
        public int IntValue { get; set; }
        public int TotalRows { get; set; }
    }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class ChartTwoNameValue
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public double Value { get; set; }

        public int TotalRows { get; set; }
    }
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class MyIdList
    {
        /// <summary>
        /// Unlike most classes here, this one and MyNameList carry no TotalRows.
        /// </summary>
        public Guid Id { get; set; }
    }
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class MyNameList
    {
        public string Name { get; set; }

    }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class MyNameDescList 
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public int TotalRows { get; set; }

    }
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class MyIdNameDescList 
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public int TotalRows { get; set; }

    }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class MyIdNameValue
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Value { get; set; }
        public int TotalRows { get; set; }

    }
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class QryFilePath
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// ProjectId and OrganizationId are nullable, so a row may have neither, while Id is always
        /// a non-null Guid.
        /// </summary>
        public Guid? ProjectId { get; set; }
        public Guid? OrganizationId { get; set; }
        public string FilePath { get; set; }


        public int TotalRows { get; set; }
    }
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public class QryProjectAssignment
    {
        public System.Guid Id { get; set; }
        public string CentralFilePath { get; set; }
        public int ProjectCount { get; set; }
        public int TotalRows { get; set; }
    }
}
