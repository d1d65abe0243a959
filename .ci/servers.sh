#!/usr/bin/env bash
# Starts the loopback servers the Middleware.Tests use (run as root from the repo root; safe to rerun):
#   sshd    127.0.0.1:2222  password login, SFTP                      (SFTPTools)
#   vsftpd  127.0.0.1:21    explicit TLS 1.2, certificate trusted here (FTPSTools; it has no port argument)
#   vsftpd  127.0.0.2:21    same, with a self-signed certificate that is NOT trusted (the failure test)
# Test user/password: mwtest / mwtest-Pass1 (the tests' defaults; override with MW_TEST_USER/MW_TEST_PASSWORD).
set -euo pipefail

USER_NAME=${MW_TEST_USER:-mwtest}
USER_PASS=${MW_TEST_PASSWORD:-mwtest-Pass1}
SSH_PORT=${MW_SFTP_PORT:-2222}
STATE=/var/lib/mw-test-servers
TRUSTED_CRT=/usr/local/share/ca-certificates/mw-test-ftps.crt

log() { echo "servers.sh: $*"; }

# --- packages -------------------------------------------------------------------------------
if ! command -v vsftpd >/dev/null || ! [ -x /usr/sbin/sshd ] || ! command -v openssl >/dev/null \
   || ! command -v update-ca-certificates >/dev/null; then
  log "installing openssh-server vsftpd openssl"
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server vsftpd openssl ca-certificates >/dev/null
fi

mkdir -p "$STATE" /run/sshd /var/run/vsftpd/empty

# --- test user ------------------------------------------------------------------------------
id "$USER_NAME" >/dev/null 2>&1 || useradd -m -s /bin/bash "$USER_NAME"
echo "$USER_NAME:$USER_PASS" | chpasswd

# Ends a server this script started before (by the pid it recorded).
stop_old() {
  local pidfile=$1 name=$2 pid
  [ -f "$pidfile" ] || return 0
  pid=$(cat "$pidfile")
  if [ -n "$pid" ] && grep -q "$name" "/proc/$pid/cmdline" 2>/dev/null; then
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
  fi
  rm -f "$pidfile"
}

wait_port() {
  local host=$1 port=$2
  for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/$host/$port") 2>/dev/null && return 0
    sleep 0.1
  done
  log "nothing listens on $host:$port"; return 1
}

# --- sshd -----------------------------------------------------------------------------------
ssh-keygen -A >/dev/null
cat > "$STATE/sshd_config" <<EOF
Port $SSH_PORT
ListenAddress 127.0.0.1
HostKey /etc/ssh/ssh_host_ed25519_key
HostKey /etc/ssh/ssh_host_ecdsa_key
HostKey /etc/ssh/ssh_host_rsa_key
PidFile $STATE/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
PermitRootLogin no
UsePAM yes
AllowUsers $USER_NAME
Subsystem sftp internal-sftp
EOF
stop_old "$STATE/sshd.pid" sshd
/usr/sbin/sshd -t -f "$STATE/sshd_config"
/usr/sbin/sshd -f "$STATE/sshd_config"
wait_port 127.0.0.1 "$SSH_PORT"
log "sshd on 127.0.0.1:$SSH_PORT"

# --- certificates ---------------------------------------------------------------------------
# Self-signed leaf certificates, valid only for their loopback address; the first is added to the
# system trust store (FTPSTools accepts a certificate only when it has no policy errors).
make_cert() {
  local name=$1 ip=$2
  [ -f "$STATE/$name.crt" ] && [ -f "$STATE/$name.key" ] && return 0
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$ip" \
    -addext "subjectAltName=IP:$ip" -addext "basicConstraints=critical,CA:FALSE" \
    -addext "extendedKeyUsage=serverAuth" \
    -keyout "$STATE/$name.key" -out "$STATE/$name.crt" 2>/dev/null
  chmod 600 "$STATE/$name.key"
}
make_cert trusted 127.0.0.1
make_cert untrusted 127.0.0.2
if ! cmp -s "$STATE/trusted.crt" "$TRUSTED_CRT"; then
  cp "$STATE/trusted.crt" "$TRUSTED_CRT"
  update-ca-certificates >/dev/null 2>&1
fi

# --- vsftpd (two instances) -----------------------------------------------------------------
start_vsftpd() {
  local name=$1 ip=$2 pasv_min=$3
  cat > "$STATE/vsftpd-$name.conf" <<EOF
listen=YES
listen_ipv6=NO
listen_address=$ip
listen_port=21
background=NO
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
pam_service_name=vsftpd
secure_chroot_dir=/var/run/vsftpd/empty
seccomp_sandbox=NO
ssl_enable=YES
allow_anon_ssl=NO
force_local_logins_ssl=YES
force_local_data_ssl=YES
ssl_tlsv1=YES
ssl_sslv2=NO
ssl_sslv3=NO
require_ssl_reuse=NO
ssl_ciphers=HIGH
rsa_cert_file=$STATE/$name.crt
rsa_private_key_file=$STATE/$name.key
pasv_enable=YES
pasv_address=$ip
pasv_min_port=$pasv_min
pasv_max_port=$((pasv_min + 50))
vsftpd_log_file=$STATE/vsftpd-$name.log
EOF
  stop_old "$STATE/vsftpd-$name.pid" vsftpd
  setsid /usr/sbin/vsftpd "$STATE/vsftpd-$name.conf" </dev/null >>"$STATE/vsftpd-$name.out" 2>&1 &
  echo $! > "$STATE/vsftpd-$name.pid"
  wait_port "$ip" 21
  log "vsftpd ($name certificate) on $ip:21"
}
start_vsftpd trusted 127.0.0.1 40000
start_vsftpd untrusted 127.0.0.2 40100
