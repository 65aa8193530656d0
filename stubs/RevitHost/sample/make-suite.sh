#!/bin/sh
# Makes a suite folder by hand for the Revit host example: the built suite and Revit products with what they load
# beside them (the dllmap .config files and the native stand-ins librlm64.so and libwin32native.so), their .addin
# manifests, the product data (sample/ProductData.json encrypted as TELBEZO.Products.Data reads it) and the list of
# visible ribbon buttons (its file name is hidden string 2888, in the suite's common files folder,
# <AppData>/TELBEZO\/Suite; AppData is $XDG_CONFIG_HOME under Mono, so the host is run with
# XDG_CONFIG_HOME=SUITEFOLDER/.config). It writes nothing outside SUITEFOLDER.
# Usage: sh stubs/RevitHost/sample/make-suite.sh SUITEFOLDER   (from the repository root, after building)
set -e
suite="$1"
mkdir -p "$suite"
for product in 028_TELBEZORETSuiteExternalApp 177_TELBEZORETRenumbering 156_TELBEZORETDetailLink \
  178_TELBEZORETRevisionManager 159_TELBEZORETFamilyLoader 034_TELBEZORETProjectActivityLogger 160_TELBEZORETFireRating \
  161_TELBEZORETInvisibilityAdvisor 176_TELBEZORETQuickSelect 173_TELBEZORETProjectFileUpgrader \
  166_TELBEZORETParameterJammer 183_TELBEZORETSheetAssistant 174_TELBEZORETProjectProcessor \
  168_TELBEZORETPlotterAndExporter 026_TELBEZORETBimAutomation \
  180_TELBEZORETScheduleXL \
  186_TELBEZORETViewCreator \
  029_TELBEZORETOccupantFlowAnalyzer \
  164_TELBEZORETModelCompare \
  184_TELBEZORETSpreadsheetLink; do
  cp -r "$product"/bin/Debug/. "$suite/"
done
cp stubs/RevitHost/sample/*.addin "$suite/"
openssl enc -aes-128-cbc -K "$(printf KEY-PLACEHOLDER1 | od -An -tx1 | tr -d ' \n')" \
  -iv "$(printf IV-PLACEHOLDER-1 | od -An -tx1 | tr -d ' \n')" \
  -in stubs/RevitHost/sample/ProductData.json -out "$suite/ProductData.pdd"
common="$suite/.config/TELBEZO\\/Suite"
mkdir -p "$common"
printf 'Renumbering\n' > "$common/2888"
