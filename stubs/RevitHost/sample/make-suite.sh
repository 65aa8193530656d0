#!/bin/sh
# Makes a suite folder by hand for the Revit host example: the suite's and Renumbering's assemblies,
# the product data (sample/ProductData.json encrypted as TELBEZO.Products.Data reads it) and the list of
# visible ribbon buttons (its file name is hidden string 2888, in the suite's common files folder, <AppData>/TELBEZO\/Suite).
# Usage: sh stubs/RevitHost/sample/make-suite.sh SUITEFOLDER   (from the repository root, after building)
set -e
suite="$1"
mkdir -p "$suite"
cp 028_TELBEZORETSuiteExternalApp/bin/Debug/*.dll "$suite/"
cp 177_TELBEZORETRenumbering/bin/Debug/*.dll "$suite/"
openssl enc -aes-128-cbc -K "$(printf KEY-PLACEHOLDER1 | od -An -tx1 | tr -d ' \n')" \
  -iv "$(printf IV-PLACEHOLDER-1 | od -An -tx1 | tr -d ' \n')" \
  -in stubs/RevitHost/sample/ProductData.json -out "$suite/ProductData.pdd"
common="${XDG_CONFIG_HOME:-$HOME/.config}/TELBEZO\\/Suite"
mkdir -p "$common"
printf 'Renumbering\n' > "$common/2888"
