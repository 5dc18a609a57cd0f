#!/usr/bin/env bash
# A local stand-in for Active Directory (the directory that DRARIRA.ActiveDirectory reads over LDAP): OpenLDAP from
# Debian's packages on ldap://127.0.0.1:389 (the port 028 connects to), with an AD-like schema (objectClass user,
# objectCategory, sAMAccountName, objectGUID) and a few users under dc=assetdesk,dc=local.
# Bind as cn=admin,dc=assetdesk,dc=local / secret. Domain settings for the API: domain assetdesk.local, server
# 127.0.0.1, that bind name and password. "start-ldap.sh stop" ends it. Running it again while it runs does nothing.
set -euo pipefail
dir=${LDAP_DIR:-/tmp/assetdesk-ldap}
url=ldap://127.0.0.1:389/

if [ "${1:-}" = stop ]; then
  [ -f "$dir/slapd.pid" ] && kill "$(cat "$dir/slapd.pid")" 2>/dev/null || true
  exit 0
fi

if ! command -v slapd >/dev/null 2>&1 || ! command -v ldapsearch >/dev/null 2>&1; then
  # No configuration of Debian's own directory: it would start on every address.
  echo "slapd slapd/no_configuration boolean true" | debconf-set-selections
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq slapd ldap-utils >/dev/null
fi

if ldapsearch -x -H "$url" -D cn=admin,dc=assetdesk,dc=local -w secret -b dc=assetdesk,dc=local -s base >/dev/null 2>&1; then
  exit 0
fi

rm -rf "$dir" && mkdir -p "$dir/data"
cat > "$dir/ad.schema" <<'SCHEMA'
attributetype ( 1.2.840.113556.1.4.221 NAME 'sAMAccountName'
  EQUALITY caseIgnoreMatch SUBSTR caseIgnoreSubstringsMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.15 SINGLE-VALUE )
attributetype ( 1.2.840.113556.1.4.782 NAME 'objectCategory'
  EQUALITY caseIgnoreMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.15 SINGLE-VALUE )
attributetype ( 1.2.840.113556.1.4.2 NAME 'objectGUID'
  EQUALITY octetStringMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.40 SINGLE-VALUE )
objectclass ( 1.2.840.113556.1.5.9 NAME 'user' SUP inetOrgPerson STRUCTURAL
  MAY ( sAMAccountName $ objectCategory $ objectGUID ) )
SCHEMA
cat > "$dir/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $dir/ad.schema
pidfile $dir/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
suffix "dc=assetdesk,dc=local"
rootdn "cn=admin,dc=assetdesk,dc=local"
rootpw secret
directory $dir/data
index objectClass eq
access to * by users read by * none
CONF

user() { # account, first name, last name, mail, guid (hex, 32 digits)
  cat <<LDIF
dn: cn=$2 $3,ou=Users,dc=assetdesk,dc=local
objectClass: user
cn: $2 $3
sn: $3
givenName: $2
displayName: $3, $2
sAMAccountName: $1
mail: $4
telephoneNumber: +49 30 5550100
description: Staff
objectCategory: person
objectGUID:: $(echo "$5" | xxd -r -p | base64)

LDIF
}
{
  printf 'dn: dc=assetdesk,dc=local\nobjectClass: dcObject\nobjectClass: organization\ndc: assetdesk\no: AssetDesk\n\n'
  printf 'dn: ou=Users,dc=assetdesk,dc=local\nobjectClass: organizationalUnit\nou: Users\n\n'
  user jdoe John Doe john.doe@assetdesk.local 0f1e2d3c4b5a69788796a5b4c3d2e1f0
  user asmith Anna Smith anna.smith@assetdesk.local 11223344556677889900aabbccddeeff
  user bmiller Bob Miller bob.miller@assetdesk.local a1b2c3d4e5f60718293a4b5c6d7e8f90
  # Not a person: the users' filter leaves it out.
  printf 'dn: cn=Printers,ou=Users,dc=assetdesk,dc=local\nobjectClass: organizationalRole\ncn: Printers\n\n'
} > "$dir/users.ldif"
slapadd -f "$dir/slapd.conf" -l "$dir/users.ldif"
slapd -f "$dir/slapd.conf" -h "$url"
for i in $(seq 1 20); do
  ldapsearch -x -H "$url" -D cn=admin,dc=assetdesk,dc=local -w secret -b dc=assetdesk,dc=local -s base >/dev/null 2>&1 && exit 0
  sleep 0.5
done
echo "slapd did not start" >&2
exit 1
