/*
 * Holds the description of one document file: its path, a numeric version, a document type, and
 * optionally a central model path and a nullable work-sharing mode. Every property is a plain
 * get/set over a private field with no checks, so any value, null included, is stored as given.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadDocumentFile
    {
        private string _filePath;

        /// <summary>
        /// 문서 파일 경로
        /// </summary>
        public string FilePath
        {
            get => _filePath;
            set => _filePath = value;
        }

        private int _revitVersion;

        /// <summary>
        /// 레빗 버전 - 2017 같은 것.
        /// </summary>
        public int RevitVersion
        {
            get => _revitVersion;
            set => _revitVersion = value;
        }

        private DocumentType _type;

        /// <summary>
        /// 문서 타입
        /// </summary>
        public DocumentType Type
        {
            get => _type;
            set => _type = value;
        }

        private string _centralModelFilePath;

        /// <summary>
        /// 센트럴 경로 - 센트럴 뷰의 경우
        /// </summary>
        public string CentralModelFilePath
        {
            get => _centralModelFilePath;
            set => _centralModelFilePath = value;
        }

        /// <summary>
        /// Nullable so that null can mean no mode is known; the three-argument constructor leaves
        /// it null.
        /// </summary>
        private int? _workSharingMode;

        /// <summary>
        /// 워크셰어 모드 상태
        /// </summary>
        public int? WorkSharingMode
        {
            get => _workSharingMode;
            set => _workSharingMode = value;
        }

        /// <summary>
        /// Leaves every field at its default: null strings and mode, a version of zero and the
        /// enum's default value.
        /// </summary>
        public AcadDocumentFile()
        {

        }

        public AcadDocumentFile(string filePath, int revitVersion, DocumentType type)
        {
            this.FilePath = filePath;
            this.RevitVersion = revitVersion;
            this.Type = type;

            // These two assignments restate the defaults, so after either constructor both values
            // are null.
            this.CentralModelFilePath = null;
            this.WorkSharingMode = null;
        }
    }
}
